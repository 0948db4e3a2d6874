// Stand-in setup of the stand-in update server: compiled with mcs to Setup.exe, it only says that it ran.
internal static class Setup
{
    private static void Main()
    {
        System.Console.WriteLine("Stand-in Setup.exe ran.");
    }
}
