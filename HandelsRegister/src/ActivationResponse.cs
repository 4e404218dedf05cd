/*
 * Result of the free-product activation call, read from the service's JSON reply.
 */
namespace HandelsRegister
{
    public class ActivationResponse
    {
        public string TransactionId { get; set; }
        public bool ResponseSuccess { get; set; }
        public string ResponseText { get; set; }
    }
}
