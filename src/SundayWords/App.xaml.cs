/*
 * Configures PDFsharp to resolve fonts from the Windows font folder at startup.
 */
using System.Windows;
using PdfSharp.Fonts;

namespace SundayWords;

public partial class App : Application
{
    public App()
    {
        GlobalFontSettings.UseWindowsFontsUnderWindows = true;
    }
}
