/*
 * Carries the display name of one device entry offered by the port picker.
 */
namespace Tflash
{
    public class PnPEntityInfo
    {
        public string Name { get; set; }
    }
}
