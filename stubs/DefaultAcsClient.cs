// Stand-in for DefaultAcsClient of Alibaba Cloud's SDK (aliyun-net-sdk-core): it does the SMS service's work
// in memory. Nothing leaves the machine, no phone is reached, nothing is signed and the key is not checked.
using Aliyun.Acs.Core.Profile;
using Aliyun.Acs.Dysmsapi.Model.V20170525;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Aliyun.Acs.Core
{
    public class DefaultAcsClient
    {
        // One store for every client: each sent number's row, under its BizId and its day ("yyyyMMdd").
        private static readonly List<(string BizId, string Day, QuerySendDetailsResponse.QuerySendDetails_SmsSendDetailDTO Detail)> Sent = new();

        public DefaultAcsClient(DefaultProfile profile)
        {
        }

        public SendSmsResponse GetAcsResponse(SendSmsRequest request)
        {
            if (string.IsNullOrEmpty(request.PhoneNumbers) || string.IsNullOrEmpty(request.SignName) || string.IsNullOrEmpty(request.TemplateCode))
            {
                throw new ArgumentException("PhoneNumbers, SignName and TemplateCode are required.");
            }

            var bizId = Guid.NewGuid().ToString("N");

            var now = DateTime.Now;

            var day = now.ToString("yyyyMMdd", CultureInfo.InvariantCulture);

            var time = now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            lock (Sent)
            {
                foreach (var phoneNumber in request.PhoneNumbers.Split(','))
                {
                    // Every number is stored as delivered at once, with equal send and receive
                    // times; the real service reports it as waiting until the receipt comes.
                    Sent.Add((bizId, day, new QuerySendDetailsResponse.QuerySendDetails_SmsSendDetailDTO
                    {
                        PhoneNum = phoneNumber,
                        Content = request.TemplateParam,
                        SendStatus = 3,
                        SendDate = time,
                        ReceiveDate = time
                    }));
                }
            }

            return new SendSmsResponse { Code = "OK", Message = "OK", BizId = bizId };
        }

        public QuerySendDetailsResponse GetAcsResponse(QuerySendDetailsRequest request)
        {
            if (string.IsNullOrEmpty(request.PhoneNumber))
            {
                throw new ArgumentException("PhoneNumber is required.");
            }

            List<QuerySendDetailsResponse.QuerySendDetails_SmsSendDetailDTO> details;

            lock (Sent)
            {
                details = Sent.Where(s => s.BizId == request.BizId && s.Day == request.SendDate && s.Detail.PhoneNum == request.PhoneNumber)
                    .Select(s => s.Detail)
                    .ToList();
            }

            return new QuerySendDetailsResponse
            {
                Code = "OK",
                Message = "OK",
                TotalCount = details.Count.ToString(CultureInfo.InvariantCulture),
                SmsSendDetailDTOs = details
            };
        }
    }
}
