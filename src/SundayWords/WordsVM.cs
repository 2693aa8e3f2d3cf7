/*
 * Keeps a block of newline-separated words as text and raises PropertyChanged when that text or
 * the chosen sort mode changes. Each operation reads WordsString, usually parsing it into trimmed,
 * non-empty entries, then writes the result back through the property setter so bound views
 * refresh. Process instead hands the parsed words to WordSheet to build a document, saves it as a
 * PDF under the user's Downloads folder and opens it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;


namespace SundayWords;

public class WordsVM : INotifyPropertyChanged
{
    private static readonly string DefaultWordsList = string.Join
    (
        Environment.NewLine, new[]
        {
            "A One", "A Two", "A Three", "A Four", "A Five", "A Six",
            "E One", "E Two", "E Three", "E Four", "E Five", "E Six",
            "G One", "G Two", "G Three", "G Four", "G Five", "G Six",
            "C One", "C Two", "C Three", "C Four", "C Five", "C Six",
            "F One", "F Two", "F Three", "F Four", "F Five", "F Six",
            "B One", "B Two", "B Three", "B Four", "B Five", "B Six",
            "D One", "D Two", "D Three", "D Four", "D Five", "D Six"
        }
    );

    internal string _wordsString = "";
    private string _selectedSortMode = "Forward";

    public string WordsString
    {
        get => _wordsString;
        set
        {
            // Returning early on equal text means no PropertyChanged event is raised when nothing
            // changed.
            if (value == _wordsString)
                return;
            _wordsString = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// These strings must match the labels in Sort's switch; any other selected value falls through
    /// to the ascending sort.
    /// </summary>
    public IReadOnlyList<string> SortModes { get; } = ["Forward", "Reverse", "Scrambled", "LastLetter", "2ndLetter"];

    public string SelectedSortMode
    {
        get => _selectedSortMode;
        set
        {
            if (value == _selectedSortMode)
                return;
            _selectedSortMode = value;
            OnPropertyChanged();
        }
    }

    public void PopulateDefaultWords() => WordsString = DefaultWordsList;

    /// <summary>Splits the text on any linefeed/carriage-return combination, trims each entry, and drops empty entries.</summary>
    public List<string> ParseWords() => WordsString
        .Replace("\r\n", "\n").Replace('\r', '\n')
        .Split('\n')
        .Select(w => w.Trim())
        .Where(w => !string.IsNullOrEmpty(w))
        .ToList();

    public void Sort()
    {
        var words = ParseWords();
        // Parsing first drops blank lines and outer whitespace, so "b", "", " a" sorted Forward
        // becomes "a" and "b" joined by Environment.NewLine.
        var sorted = SelectedSortMode switch
        {
            "Reverse"     => words.OrderByDescending(w => w, StringComparer.OrdinalIgnoreCase).ToList(),
            "Scrambled"   => words.OrderBy(_ => Guid.NewGuid()).ToList(),
            "LastLetter"  => OrderByCharacter(words, word => word.Length - 1),
            "2ndLetter"   => OrderByCharacter(words, _ => 1),
            _             => words.OrderBy(w => w, StringComparer.OrdinalIgnoreCase).ToList()
        };
        WordsString = string.Join(Environment.NewLine, sorted);
    }

    /// <summary>
    /// Orders by the single character at indexOf(word), ignoring case, then by the whole word to
    /// break ties; with 2ndLetter, "Cat", "bat", "Ant" give "a", "a", "n" and sort to bat, Cat,
    /// Ant.
    /// </summary>
    private static List<string> OrderByCharacter(List<string> words, Func<string, int> indexOf) => words
        .OrderBy(word => CharacterAt(word, indexOf(word)), StringComparer.OrdinalIgnoreCase)
        .ThenBy(word => word, StringComparer.OrdinalIgnoreCase)
        .ToList();

    /// <summary>
    /// The unsigned cast rejects negative and too-large indexes in one comparison; such words get
    /// an empty key, which sorts before any character, so one-letter words lead a 2ndLetter sort.
    /// </summary>
    private static string CharacterAt(string word, int index) =>
        (uint) index < (uint) word.Length ? word[index].ToString() : "";

    /// <summary>Capitalizes the first character of each word and lowercases the rest.</summary>
    public void CamelCase() => WordsString = Regex.Replace(WordsString, @"\S+", m =>
    {
        // Each match is a run of non-whitespace, so spaces and line breaks between words stay as
        // they were; "hELLO wORLD" becomes "Hello World".
        var word = m.Value;
        return word.Length == 1
            ? char.ToUpperInvariant(word[0]).ToString()
            : char.ToUpperInvariant(word[0]) + word[1..].ToLowerInvariant();
    });

    /// <summary>Rejoins trimmed, non-empty words with a single line separator between each of them.</summary>
    public void RemoveExtraLinefeeds() => WordsString = string.Join(Environment.NewLine, ParseWords());

    public void Process()
    {
        GeneratePdf(ParseWords());
    }

    private void GeneratePdf(List<string> words)
    {
        // The layout is only used here to build the file name.
        var layout = WordSheet.LayoutFor(words.Count);
        // The using declaration disposes the document when the method ends, after it has been
        // saved.
        using var document = WordSheet.CreateDocument(words);
        var path = Path.Combine
        (
            Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
            "Downloads",
            WordSheet.PdfFileName(DateTime.Now, layout)
        );
        document.Save(path);
        // UseShellExecute lets the operating system open the PDF with its associated application
        // instead of trying to run the file as a program.
        System.Diagnostics.Process.Start(new ProcessStartInfo(path) {UseShellExecute = true});
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Returns true only when the value differed, in which case it stores it and raises
    /// PropertyChanged for the calling property.
    /// </summary>
    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
            return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }
}
