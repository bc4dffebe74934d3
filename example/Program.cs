/*
 * Sends one template SMS to numbers given on the command line, then asks for each number's
 * delivery state. The arguments are the sign name, the template code and then the numbers.
 * CheckTarget splits the numbers: refused ones are only printed, and accepted ones are pushed in
 * one send and then queried one by one with the PushId that send returned.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace TortaVia.Push.Sms.AliYunDysms.Example
{
    public class Program
    {
        public static async Task Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: dotnet run --project example -- <sign name> <template code> <phone number>...");

                return;
            }

            // The stand-in in stubs/ signs nothing, so the key is a placeholder.
            var push = new Push(new Connection { KeyId = "key-id", KeySecret = "key-secret" }, ex => Console.WriteLine($"error: {ex.Message}"));

            // A lookup gives an empty sequence for a key it lacks, so numbers[false] and
            // numbers[true] both work even when every number falls on one side.
            var numbers = args.Skip(2).ToLookup(push.CheckTarget);

            foreach (var refused in numbers[false])
            {
                Console.WriteLine($"refused: {refused}");
            }

            var result = await push.PushAsync(numbers[true], new Message(args[0], args[1], new { code = "1234" }));

            Console.WriteLine($"Success: {result.Success}, Code: {result.Code}, Message: {result.Message}, PushId: {result.PushId}");

            if (result.Success == false)
            {
                return;
            }

            foreach (var number in numbers[true])
            {
                var state = await push.GetPushState(result.PushId, number, DateTime.Today);

                Console.WriteLine($"{number}: Code: {state.Code}, SendStatus: {state.SendStatus}, SendDate: {state.SendDate}, ReceiveDate: {state.ReceiveDate}");
            }
        }

        private record Message(string SignName, string TemplateCode, object PushData) : IMessage;
    }
}
