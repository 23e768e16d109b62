/*
 * Plain data holder for a slot: its number, partner names with a count, and two capability flags.
 */
namespace solviRo
{
    public class SELNOVAN_Slot
    {
        public int SlotNumber;
        public int PartnerCount = 0;
        public string[] SlotPartners;
        public bool systemDiskCapable = false;
        public bool dualAccessWhileSplit = false;
    }
}
