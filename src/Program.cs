using System;
using ALRATO.AutoUpdate;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        SingletonHolder116.aiv();
        SingletonHolder117.aix(false);
        FormMain form = new FormMain();
        SingletonHolder74.afp(form, false);
        SingletonHolder118.aiz(form);
    }
}
