using System;
using System.Collections.Generic;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace SundayWords;

public readonly record struct WordSheetLayout(
    int Columns,
    int Rows,
    int GridsPerPage,
    int FontSize,
    string FileLabel);

public readonly record struct WordSheetGeometry(
    double Margin,
    double Spacing,
    double GridWidth,
    double GridHeight,
    double CellWidth,
    double CellHeight);

public static class WordSheet
{
    /// <summary>The layout the app derives from the word count — exactly 20 words
    /// get a 5x4 grid repeated five times; any other count falls through to the
    /// 42-word layout.</summary>
    public static WordSheetLayout LayoutFor(int wordCount) => wordCount == 20
        ? new WordSheetLayout(Columns: 5, Rows: 4, GridsPerPage: 5, FontSize: 12, FileLabel: "20Words")
        : new WordSheetLayout(Columns: 6, Rows: 7, GridsPerPage: 4, FontSize: 9,  FileLabel: "42Words");

    /// <summary>The PDF's filename — the date, then the
    /// layout's <see cref="WordSheetLayout.FileLabel"/>.</summary>
    public static string PdfFileName(DateTime when, WordSheetLayout layout) =>
        $"{when:yy_MM_dd}_{layout.FileLabel}.pdf";

    /// <summary>Margin and gutter are the app's constants; the cell size is
    /// whatever's left after both, spread over the layout's columns and rows.</summary>
    public static WordSheetGeometry Measure(WordSheetLayout layout, double pageWidth, double pageHeight)
    {
        const double margin = 36;
        const double spacing = 36;

        double gridWidth = pageWidth - 2 * margin;
        // Gutters sit only between grids. On Letter (612x792 pt) with 20 words: (792-72-144)/5 =
        // 115.2 pt per grid, with cells of 108x28.8.
        double gridHeight =
            (pageHeight - 2 * margin - (layout.GridsPerPage - 1) * spacing) / layout.GridsPerPage;
        return new WordSheetGeometry(
            Margin: margin,
            Spacing: spacing,
            GridWidth: gridWidth,
            GridHeight: gridHeight,
            CellWidth: gridWidth / layout.Columns,
            CellHeight: gridHeight / layout.Rows);
    }

    /// <summary><paramref name="words"/> is consumed in order to fill the cells of
    /// each grid on the page — if it holds fewer than the sheet's worth, the cells
    /// it runs out of stay blank.</summary>
    public static PdfDocument CreateDocument(IReadOnlyList<string> words)
    {
        WordSheetLayout layout = LayoutFor(words.Count);

        var document = new PdfDocument();
        PdfPage page = document.AddPage();
        page.Size = PdfSharp.PageSize.Letter;
        page.Orientation = PdfSharp.PageOrientation.Portrait;
        // Measure only after the size and orientation are set, so the geometry uses Letter
        // dimensions.
        WordSheetGeometry geometry = Measure(layout, page.Width.Point, page.Height.Point);

        var font = new XFont("Verdana", layout.FontSize, XFontStyleEx.Bold);
        using XGraphics gfx = XGraphics.FromPdfPage(page);

        double gridTop = geometry.Margin;
        for (int grid = 0; grid < layout.GridsPerPage; grid++)
        {
            // Rows+1 lines, so the bottom edge is closed. The column loop likewise draws Columns+1
            // lines.
            for (int r = 0; r <= layout.Rows; r++)
            {
                gfx.DrawLine(XPens.Black,
                    geometry.Margin, gridTop + r * geometry.CellHeight,
                    geometry.Margin + geometry.GridWidth, gridTop + r * geometry.CellHeight);
            }
            for (int c = 0; c <= layout.Columns; c++)
            {
                gfx.DrawLine(XPens.Black,
                    geometry.Margin + c * geometry.CellWidth, gridTop,
                    geometry.Margin + c * geometry.CellWidth, gridTop + geometry.GridHeight);
            }

            // Reset for each grid, so every grid on the page repeats the same words from the
            // start.
            int wordAt = 0;
            // Words beyond Rows*Columns are never drawn. An empty list falls to the 42-word layout
            // and leaves every grid blank.
            for (int row = 0; row < layout.Rows && wordAt < words.Count; row++)
            {
                for (int col = 0; col < layout.Columns && wordAt < words.Count; col++)
                {
                    string word = words[wordAt++];
                    var cellRect = new XRect(
                        geometry.Margin + col * geometry.CellWidth,
                        gridTop + row * geometry.CellHeight,
                        geometry.CellWidth,
                        geometry.CellHeight);
                    gfx.DrawString(word, font, XBrushes.Black, cellRect, XStringFormats.Center);
                }
            }

            // Steps past the grid and one gutter. For 20 words the last grid ends at 36+576+144 =
            // 756, exactly the bottom margin.
            gridTop += geometry.GridHeight + geometry.Spacing;
        }

        return document;
    }
}
