/*
 * Holds the key pair Push uses to build its service client profile.
 */
namespace TortaVia.Push.Sms.AliYunDysms
{
    public class Connection
    {
        public string KeyId { get; set; }

        public string KeySecret { get; set; }
    }
}
