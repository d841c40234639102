// Stand-in for the suite's updater, which flashes a device and can't be had here: it only says that it started.
class Updater
{
    static void Main()
    {
        System.Console.WriteLine("updater started");
    }
}
