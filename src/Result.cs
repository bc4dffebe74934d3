/*
 * Wraps either a send response or a local failure as an IResult; success means the response code
 * equals "ok", ignoring case.
 */
using Aliyun.Acs.Dysmsapi.Model.V20170525;

using System;

namespace TortaVia.Push.Sms.AliYunDysms
{
    public class Result : IResult
    {
        public Result(SendSmsResponse response)
        {
            // A null response throws here, and the catch in PushAsync then turns that into an
            // "Exception" result.
            Response = response ?? throw new ArgumentNullException(nameof(response));

            Code = Response.Code;

            Message = Response.Message;

            Success = "ok".Equals(Code, StringComparison.OrdinalIgnoreCase);

            PushId = Response.BizId;
        }

        /// <summary>
        /// Used for local failures; PushId and Response stay null on this path.
        /// </summary>
        public Result(string code, string message)
        {
            Success = false;

            Code = code;

            Message = message;
        }

        public bool Success { get; }

        public string Code { get; }

        public string Message { get; }

        public string PushId { get; }

        public SendSmsResponse Response { get; }
    }
}
