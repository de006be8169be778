/*
 * Defines the cash-drawer contract on top of Device: open the drawer, read whether it is open, or
 * open it and wait until it is closed.
 */
namespace TalriFen
{
    public abstract class CashDrawer:Device
    {       
        public abstract int OpenDrawer();
        public abstract bool DrawerOpened { get; }     
        public abstract int OpenDrawerAndWaitForClose(int beepTimeout, int beepFrequency,
                                                            int beepDuration, int beepDelay);
    }
}
