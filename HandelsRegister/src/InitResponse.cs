/*
 * Reply to the startup call: free products left, a success flag and text, and upgrade and
 * maintenance notices. ProductOrderService.Init reads only ResponseSuccess and
 * FreeProductsRemaining.
 */
namespace HandelsRegister
{
    public class InitResponse
    {
        public int FreeProductsRemaining { get; set; }
        public bool ResponseSuccess { get; set; }
        public string ResponseText { get; set; }
        public string UpgradeMessage { get; set; }
        public bool UpgradeAvailable { get; set; }
        public bool UpgradeMandatory { get; set; }
        public bool Maintenance { get; set; }
        public string MaintenanceText { get; set; }
    }
}
