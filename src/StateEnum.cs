namespace TortaVia.Push
{
    public enum StateEnum
    {
        Unknown = 0,

        /// <summary>
        /// Sent, waiting for the receipt.
        /// </summary>
        Waiting = 1,

        Failed = 2,

        /// <summary>
        /// Delivered.
        /// </summary>
        Success = 3
    }
}
