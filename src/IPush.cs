/*
 * Sends one template message to many targets, and later queries one target's delivery by the
 * send's id, phone number and date.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TortaVia.Push
{
    public interface IPush
    {
        int TargetMax { get; }

        bool CheckTarget(string target);

        Task<IState> GetPushState(string pushId, string phoneNumber, DateTime sendDate);

        Task<IResult> PushAsync(IEnumerable<string> targetList, IMessage message);
    }
}
