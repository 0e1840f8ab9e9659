// Plain stand-in for the handheld's on-screen keyboard (a device): a desktop has none, so
// Enabled is only kept.
namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        public bool Enabled { get; set; }
    }
}
