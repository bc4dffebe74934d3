/*
 * Tests the Aliyun SMS push against the in-memory client, so a send can be queried at once and
 * reads as delivered. Each Push hands caught exceptions to errors.Add, so tests can count what
 * reached the handler. xUnit builds a new instance per test, so the list starts empty each time.
 * Other tests build Result and State straight from hand-made replies to check how codes, counts
 * and dates map.
 */
using Aliyun.Acs.Dysmsapi.Model.V20170525;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xunit;

namespace TortaVia.Push.Sms.AliYunDysms.Tests
{
    public class PushTests
    {
        private readonly List<Exception> errors = new List<Exception>();

        private readonly Push push;

        public PushTests()
        {
            push = new Push(new Connection { KeyId = "key-id", KeySecret = "key-secret" }, errors.Add);
        }

        /// <summary>
        /// Accepted targets are digits with at most one leading plus; a lone plus, a doubled plus,
        /// blanks and dashes are refused.
        /// </summary>
        [Theory]
        [InlineData("13800000000", true)]
        [InlineData("+8613800000000", true)]
        [InlineData("++1", false)]
        [InlineData("+", false)]
        [InlineData(" ", false)]
        [InlineData("138-0000", false)]
        public void CheckTarget_AcceptsDigitsBehindOnePlus(string target, bool expected)
        {
            Assert.Equal(expected, push.CheckTarget(target));
        }

        [Fact]
        public async Task PushAsync_Sends_AndGetPushState_AnswersForEachNumber()
        {
            var message = new Message("Sign", "SMS_1", new { code = "1234" });

            var result = await push.PushAsync(new[] { "13800000001", "13800000002" }, message);

            Assert.True(result.Success);
            Assert.False(string.IsNullOrEmpty(result.PushId));

            // The cast reaches Response, the raw query reply, which IState does not expose.
            var state = (State)await push.GetPushState(result.PushId, "13800000002", DateTime.Today);

            Assert.True(state.Success);
            Assert.Equal(StateEnum.Success, state.SendStatus);
            Assert.NotNull(state.SendDate);
            Assert.NotNull(state.ReceiveDate);
            // PushData travels as its JSON text, which the stub stores as the row's Content.
            Assert.Equal(JsonConvert.SerializeObject(message.PushData), state.Response.SmsSendDetailDTOs[0].Content);

            // A number outside the send finds no row, which maps to Unknown rather than to an
            // error.
            var unsent = await push.GetPushState(result.PushId, "13800000003", DateTime.Today);

            Assert.Equal(StateEnum.Unknown, unsent.SendStatus);
            Assert.Empty(errors);
        }

        [Fact]
        public async Task PushAsync_WithoutTargets_AnswersNoTarget()
        {
            var message = new Message("Sign", "SMS_1", null);

            Assert.Equal("NoTarget", (await push.PushAsync(new string[0], message)).Code);
            // Empty and null lists both answer NoTarget, and neither reaches the handler.
            Assert.Equal("NoTarget", (await push.PushAsync(null, message)).Code);
            Assert.Empty(errors);
        }

        [Fact]
        public async Task RefusedCalls_AnswerException_AndReachTheErrorHandler()
        {
            // An empty sign name, and then an empty phone number, make the stub throw. Push turns
            // each throw into the Exception code and passes it to the handler, hence two errors.
            var result = await push.PushAsync(new[] { "13800000001" }, new Message("", "SMS_1", null));

            var state = await push.GetPushState(result.PushId, "", DateTime.Today);

            Assert.Equal("Exception", result.Code);
            Assert.Equal("Exception", state.Code);
            Assert.Equal(2, errors.Count);
        }

        /// <summary>
        /// Each case but the last breaks one condition: a non-OK code, a zero or unreadable
        /// TotalCount, or no rows. Only when all of them hold does SendStatus 2 map to Failed, and
        /// both unreadable dates stay null in every case.
        /// </summary>
        [Theory]
        [InlineData("isv.BUSINESS_LIMIT_CONTROL", "1", true, StateEnum.Unknown)]
        [InlineData("OK", "0", true, StateEnum.Unknown)]
        [InlineData("OK", "many", true, StateEnum.Unknown)]
        [InlineData("OK", "1", false, StateEnum.Unknown)]
        [InlineData("OK", "1", true, StateEnum.Failed)]
        public void State_MapsTheReply(string code, string totalCount, bool hasRow, StateEnum expected)
        {
            var detail = new QuerySendDetailsResponse.QuerySendDetails_SmsSendDetailDTO { SendStatus = 2, SendDate = "not a date", ReceiveDate = "" };

            var state = new State(new QuerySendDetailsResponse
            {
                Code = code,
                TotalCount = totalCount,
                SmsSendDetailDTOs = hasRow ? new List<QuerySendDetailsResponse.QuerySendDetails_SmsSendDetailDTO> { detail } : null
            });

            Assert.Equal(expected, state.SendStatus);
            Assert.Null(state.SendDate);
            Assert.Null(state.ReceiveDate);
        }

        [Theory]
        [InlineData("OK", true)]
        [InlineData("ok", true)]
        [InlineData("isv.MOBILE_NUMBER_ILLEGAL", false)]
        public void Result_SucceedsOnlyForOk(string code, bool expected)
        {
            // Lowercase ok also succeeds, so the code is compared without regard to case.
            Assert.Equal(expected, new Result(new SendSmsResponse { Code = code, BizId = "1" }).Success);
        }

        private record Message(string SignName, string TemplateCode, object PushData) : IMessage;
    }
}
