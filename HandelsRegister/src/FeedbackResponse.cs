/*
 * Success flag and message returned after feedback is submitted.
 */
namespace HandelsRegister
{
    public class FeedbackResponse
    {
        public bool ResponseSuccess { get; set; }
        public string ResponseText { get; set; }
    }
}
