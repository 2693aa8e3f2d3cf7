/*
 * Tests that a word list becomes a one-page US Letter PDF with the words drawn in every grid, that
 * the word count picks the layout, that the file name is built from the date and the layout label,
 * and that the measured grid geometry fills the page. The PDF test parses a word list through
 * WordsVM before building the document.
 */
using System;
using System.Linq;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Snippets.Font;
using Xunit;

namespace SundayWords.Tests;

public class WordSheetTests
{
    // Off Windows PDFsharp's Core build finds no font by itself.
    static WordSheetTests() => GlobalFontSettings.FallbackFontResolver = new FailsafeFontResolver();

    [Theory]
    [InlineData(20, 5)]
    [InlineData(3, 4)]
    public void GeneratePdfDrawsTheWordsInEachGridOfALetterPage(int wordCount, int grids)
    {
        var vm = new WordsVM
        {
            WordsString = string.Join(Environment.NewLine, Enumerable.Range(1, wordCount).Select(i => $"Word{i}"))
        };
        using PdfDocument document = WordSheet.CreateDocument(vm.ParseWords());

        // 612 by 792 points is 8.5 by 11 inches at 72 points per inch.
        Assert.Equal(1, document.PageCount);
        PdfPage page = document.Pages[0];
        Assert.Equal(612, page.Width.Point, 1);
        Assert.Equal(792, page.Height.Point, 1);
        // Each Tj or TJ operator is one text-showing call, so the count is the number of words
        // drawn on the page.
        int shown = ContentReader.ReadContent(page).OfType<COperator>()
            .Count(op => op.OpCode.OpCodeName is OpCodeName.Tj or OpCodeName.TJ);
        // 20 words in 5 grids gives 100 calls; 3 words fall to the 42-word layout, given 4 grids
        // here, so 12.
        Assert.Equal(grids * wordCount, shown);
    }

    [Fact]
    public void LayoutForGivesTwentyWordsTheirOwnLayoutAndAnyOtherCountTheFortyTwo()
    {
        Assert.Equal(new WordSheetLayout(5, 4, 5, 12, "20Words"), WordSheet.LayoutFor(20));
        Assert.Equal(new WordSheetLayout(6, 7, 4, 9, "42Words"), WordSheet.LayoutFor(19));
        // A count of zero gets the same layout as 42, not an error.
        Assert.Equal(WordSheet.LayoutFor(42), WordSheet.LayoutFor(0));
    }

    [Fact]
    public void PdfFileNameIsTheDateThenTheLayoutLabel() =>
        Assert.Equal("26_03_07_20Words.pdf", WordSheet.PdfFileName(new DateTime(2026, 3, 7, 18, 5, 0), WordSheet.LayoutFor(20)));

    [Fact]
    public void MeasureFillsThePageBetweenTheMargins()
    {
        WordSheetLayout layout = WordSheet.LayoutFor(42);
        WordSheetGeometry g = WordSheet.Measure(layout, 612, 792);
        // The top margin, the stacked grids and the gaps between them should reach exactly the
        // bottom margin, to six decimal places.
        Assert.Equal(792 - g.Margin,
            g.Margin + layout.GridsPerPage * g.GridHeight + (layout.GridsPerPage - 1) * g.Spacing, 6);
        Assert.Equal(g.GridWidth, layout.Columns * g.CellWidth, 6);
        Assert.Equal(g.GridHeight, layout.Rows * g.CellHeight, 6);
    }
}
