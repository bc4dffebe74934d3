// Stand-in for the SendSms request and reply of Alibaba Cloud's SDK (aliyun-net-sdk-dysmsapi).
namespace Aliyun.Acs.Dysmsapi.Model.V20170525
{
    public class SendSmsRequest
    {
        public string PhoneNumbers { get; set; }

        public string SignName { get; set; }

        public string TemplateCode { get; set; }

        public string TemplateParam { get; set; }
    }

    public class SendSmsResponse
    {
        public string Code { get; set; }

        public string Message { get; set; }

        public string BizId { get; set; }
    }
}
