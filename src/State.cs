/*
 * Turns a delivery-detail query response into an IState. Status and dates are read from the first
 * detail record only when the query succeeded and reported at least one record.
 */
using Aliyun.Acs.Dysmsapi.Model.V20170525;

using System;
using System.Linq;

namespace TortaVia.Push.Sms.AliYunDysms
{
    public class State : IState
    {
        public State(QuerySendDetailsResponse response)
        {
            Response = response ?? throw new ArgumentNullException(nameof(response));

            Code = Response.Code;

            Message = response.Message;

            Success = "OK".Equals(Code, StringComparison.OrdinalIgnoreCase);

            // Each of these paths leaves SendStatus as Unknown: a non-OK code, a TotalCount that
            // is missing, non-numeric or below one, or no detail record.
            if (Success == false)
            {
                SendStatus = StateEnum.Unknown;
            }
            else if (int.TryParse(Response.TotalCount, out var totalCount) == false || totalCount < 1)
            {
                SendStatus = StateEnum.Unknown;
            }
            else if (Response.SmsSendDetailDTOs?.FirstOrDefault() is QuerySendDetailsResponse.QuerySendDetails_SmsSendDetailDTO detailDto)
            {
                // A null status becomes zero before the cast to StateEnum.
                SendStatus = (StateEnum)detailDto.SendStatus.GetValueOrDefault();

                // Unparsable dates leave the matching property null rather than failing the
                // constructor.
                if (DateTime.TryParse(detailDto.ReceiveDate, out var receiveDate))
                {
                    ReceiveDate = receiveDate;
                }

                if (DateTime.TryParse(detailDto.SendDate, out var sendDate))
                {
                    SendDate = sendDate;
                }
            }
            else
            {
                SendStatus = StateEnum.Unknown;
            }
        }

        /// <summary>
        /// Used for caught exceptions; Success stays false, both dates stay null and SendStatus
        /// keeps the enum's default value.
        /// </summary>
        public State(string code, string message)
        {
            Code = code;

            Message = message;
        }

        public bool Success { get; }

        public string Code { get; }

        public string Message { get; }

        public StateEnum SendStatus { get; }

        public DateTime? SendDate { get; }

        public DateTime? ReceiveDate { get; }

        public QuerySendDetailsResponse Response { get; set; }
    }
}
