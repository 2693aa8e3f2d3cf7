/*
 * Tests the text-editing commands of WordsVM, which keeps the words as one newline-separated
 * string. Each test sets that string or fills the defaults, runs one command, then checks either
 * the raw string or the list from ParseWords. Sort depends on SelectedSortMode being set first.
 */
using System;
using System.Linq;
using Xunit;

namespace SundayWords.Tests;

public class WordsVMTests
{
    private static WordsVM WithWords(params string[] words) =>
        new() { WordsString = string.Join(Environment.NewLine, words) };

    [Fact]
    public void GenerateWordsFillsTheDefaultFortyTwo()
    {
        var vm = new WordsVM();
        vm.PopulateDefaultWords();
        var words = vm.ParseWords();
        Assert.Equal(42, words.Count);
        // Distinct confirms that the default list has no repeated words.
        Assert.Equal(42, words.Distinct().Count());
        Assert.Equal("A One", words[0]);
        Assert.Equal("D Six", words[^1]);
    }

    [Theory]
    [InlineData("Forward", new[] { "apple", "Cherry", "date", "fig" })]
    [InlineData("Reverse", new[] { "fig", "date", "Cherry", "apple" })]
    [InlineData("LastLetter", new[] { "apple", "date", "fig", "Cherry" })]
    [InlineData("2ndLetter", new[] { "date", "Cherry", "fig", "apple" })]
    public void SortOrdersByTheSelectedMode(string mode, string[] expected)
    {
        var vm = WithWords("fig", "Cherry", "apple", "date");
        vm.SelectedSortMode = mode;
        vm.Sort();
        Assert.Equal(expected, vm.ParseWords());
    }

    [Fact]
    public void ScrambledSortKeepsTheSameWords()
    {
        string[] words = ["fig", "Cherry", "apple", "date", "kiwi", "lime"];
        var vm = WithWords(words);
        vm.SelectedSortMode = "Scrambled";
        vm.Sort();
        // Order is random, so both sides are sorted and the test checks only that no word was
        // lost, added or duplicated.
        Assert.Equal(words.Order(), vm.ParseWords().Order());
    }

    [Fact]
    public void SecondLetterSortPutsAWordTooShortFirst()
    {
        var vm = WithWords("ox", "b", "ma");
        vm.SelectedSortMode = "2ndLetter";
        vm.Sort();
        // "b" has no second letter and comes before "ma" (a) and "ox" (x).
        Assert.Equal(["b", "ma", "ox"], vm.ParseWords());
    }

    [Fact]
    public void CamelCaseCapitalizesEachWordAndLowersTheRest()
    {
        var vm = new WordsVM { WordsString = "hELLO wORLD\nx  mcDONALD" };
        vm.CamelCase();
        // Only the first letter of each word is raised, so "mcDONALD" becomes "Mcdonald", while
        // the double space and the newline are kept.
        Assert.Equal("Hello World\nX  Mcdonald", vm.WordsString);
    }

    [Fact]
    public void RemoveExtraLinefeedsLeavesOneLineSeparatorBetweenWords()
    {
        var vm = new WordsVM { WordsString = "\n\none\n\n\ntwo\n" };
        vm.RemoveExtraLinefeeds();
        // Leading and trailing linefeeds go and runs collapse, and the result uses
        // Environment.NewLine even though the input used bare "\n".
        Assert.Equal("one" + Environment.NewLine + "two", vm.WordsString);
    }

    [Fact]
    public void ParseWordsSplitsOnEveryLinefeedFormAndDropsBlankLines()
    {
        var vm = new WordsVM { WordsString = "  one \r\ntwo\rthree\n\n   \r\n\tfour" };
        // "\r\n", "\r" and "\n" each end a line, each word is trimmed, and a line holding only
        // whitespace is dropped.
        Assert.Equal(["one", "two", "three", "four"], vm.ParseWords());
    }
}
