using System;
using TalriFen;

// Gets the devices through DevicesControler, prints a line and cuts, opens the cash drawer and
// waits until it is closed, then weighs. Files on disk choose the drivers (see the README).
class Program
{
    static void Main(string[] args)
    {
        Console.WriteLine("printers: " + string.Join(", ", DevicesControler.GetPrinters()));
        Console.WriteLine("cash drawers: " + string.Join(", ", DevicesControler.GetAllCashDrawers()));
        Console.WriteLine("scales: " + string.Join(", ", DevicesControler.GetAllScales()));

        Printer printer = DevicesControler.GetPrinter(1);
        Console.WriteLine(printer.GetType().Name + " opened: " + printer.Initialize());
        Console.WriteLine("printed: " + printer.PrintText(args.Length > 0 ? string.Join(" ", args) : "Hello from TalriFen", 42, 0, 0));
        Console.WriteLine("cut: " + printer.CutPaper(0, 90));

        CashDrawer drawer = DevicesControler.GetCashDrawer(1);
        Console.WriteLine(drawer.GetType().Name + " opened: " + drawer.Initialize());
        DateTime start = DateTime.Now;
        Console.WriteLine("drawer opened and closed again: " + drawer.OpenDrawerAndWaitForClose(1000, 2000, 100, 500)
            + " after " + (int)(DateTime.Now - start).TotalMilliseconds + " ms, open now: " + drawer.DrawerOpened);

        Scale scale = DevicesControler.GetScale(1);
        Console.WriteLine(scale.GetType().Name + " opened: " + scale.Initialize());
        int state;
        double weight, tare;
        int result = scale.GetStateWeightTare(out state, out weight, out tare);
        Console.WriteLine("weighed: " + result + ", state " + state + ", weight " + weight + ", tare " + tare);

        printer.Close();
        drawer.Close();
        scale.Close();
    }
}
