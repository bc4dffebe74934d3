/*
 * Sends template SMS messages and queries their delivery through the Alibaba Cloud SMS client,
 * returning Result and State wrappers. The constructor builds one client from the Connection keys
 * for a fixed region. Both calls run the blocking client request on a thread-pool task. Any
 * exception goes to the optional error handler and becomes a failure object with code "Exception"
 * instead of being thrown.
 */
using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Profile;
using Aliyun.Acs.Dysmsapi.Model.V20170525;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TortaVia.Push.Sms.AliYunDysms
{
    public class Push : IPush
    {
        public Push(Connection connection, Action<Exception> errorHandler)
        {
            var profile = DefaultProfile.GetProfile("cn-hangzhou", connection.KeyId, connection.KeySecret);

            AcsClient = new DefaultAcsClient(profile);

            ErrorHandler = errorHandler;
        }

        public virtual int TargetMax => 800;

        public DefaultAcsClient AcsClient { get; }

        public Action<Exception> ErrorHandler { get; }

        /// <summary>
        /// Strips at most one leading plus, then requires at least one ASCII digit and nothing
        /// else: "+123" passes, while "+" and "++1" fail.
        /// </summary>
        public bool CheckTarget(string target)
        {
            if (string.IsNullOrWhiteSpace(target))
            {
                return false;
            }

            if (target[0] == '+')
            {
                target = target.Substring(1);
            }

            return target.Length > 0 && target.All(c => c >= '0' && c <= '9');
        }

        public async Task<IState> GetPushState(string pushId, string phoneNumber, DateTime sendDate)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // The send date is reduced to an eight-digit year-month-day string, so only
                    // its calendar day reaches the query.
                    var request = new QuerySendDetailsRequest
                    {
                        ActionName = "QuerySendDetails",
                        BizId = pushId,
                        PhoneNumber = phoneNumber,
                        SendDate = sendDate.ToString("yyyyMMdd")
                    };

                    return new State(AcsClient.GetAcsResponse(request));
                }
                catch (Exception ex)
                {
                    ErrorHandler?.Invoke(ex);

                    return new State("Exception", ex.Message);
                }
            }).ConfigureAwait(false);
        }

        public async Task<IResult> PushAsync(IEnumerable<string> targetList, IMessage message)
        {
            // A null or empty list returns a failure result without contacting the service;
            // otherwise the list is enumerated a second time when it is joined below.
            if (targetList == null || !targetList.Any())
            {
                return new Result("NoTarget", "没有发送目标!");
            }

            return await Task.Run(() =>
            {
                try
                {
                    // All numbers are joined with commas into a single request, and the message's
                    // push data is serialized to JSON as the template parameters.
                    var request = new SendSmsRequest
                    {
                        PhoneNumbers = string.Join(",", targetList),
                        SignName = message.SignName,
                        TemplateCode = message.TemplateCode,
                        TemplateParam = JsonConvert.SerializeObject(message.PushData)
                    };

                    return new Result(AcsClient.GetAcsResponse(request));
                }
                catch (Exception ex)
                {
                    ErrorHandler?.Invoke(ex);

                    return new Result("Exception", ex.Message);
                }
            }).ConfigureAwait(false);
        }
    }
}
