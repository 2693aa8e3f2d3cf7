/*
 * Forwards each button click to the WordsVM set as the window's DataContext, and does nothing when
 * the DataContext is anything else.
 */
using System.IO;
using System.Windows;

namespace SundayWords;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
    }

    private void Sort_OnClick(object sender, RoutedEventArgs e)
    {
        // The type pattern also rejects a null DataContext, so a click before one is assigned is
        // ignored.
        if (DataContext is WordsVM m)
        {
            m.Sort();
        }
    }
    private void CamelCase_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is WordsVM m)
        {
            m.CamelCase();
        }
    }
    private void RemoveExtraLinefeeds_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is WordsVM m)
        {
            m.RemoveExtraLinefeeds();
        }
    }
    private void GeneratePdf_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is WordsVM m)
        {
            try
            {
                // Only an IOException is caught and reported here; any other exception from
                // Process escapes the handler.
                m.Process();
            }
            catch (IOException ex)
            {
                // Passing this window as owner makes the error dialog modal to it.
                MessageBox.Show(this, ex.Message, "Generate PDF", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
    private void GenerateWords_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is WordsVM m)
        {
            m.PopulateDefaultWords();
        }
    }
}
