// Stand-in for the QuerySendDetails request and reply of Alibaba Cloud's SDK (aliyun-net-sdk-dysmsapi).
using System.Collections.Generic;

namespace Aliyun.Acs.Dysmsapi.Model.V20170525
{
    public class QuerySendDetailsRequest
    {
        public string ActionName { get; set; }

        public string BizId { get; set; }

        public string PhoneNumber { get; set; }

        /// <summary>
        /// The day of the send, as "yyyyMMdd".
        /// </summary>
        public string SendDate { get; set; }
    }

    public class QuerySendDetailsResponse
    {
        public string Code { get; set; }

        public string Message { get; set; }

        public string TotalCount { get; set; }

        public List<QuerySendDetails_SmsSendDetailDTO> SmsSendDetailDTOs { get; set; }

        public class QuerySendDetails_SmsSendDetailDTO
        {
            public string PhoneNum { get; set; }

            public string Content { get; set; }

            public long? SendStatus { get; set; }

            public string SendDate { get; set; }

            public string ReceiveDate { get; set; }
        }
    }
}
