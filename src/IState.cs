/*
 * Delivery state of one number in one send; a date stays null when it cannot be read.
 */
using System;

namespace TortaVia.Push
{
    public interface IState
    {
        bool Success { get; }

        string Code { get; }

        string Message { get; }

        StateEnum SendStatus { get; }

        DateTime? SendDate { get; }

        DateTime? ReceiveDate { get; }
    }
}
