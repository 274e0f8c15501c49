/*
 * Caches the report graphics objects built from CSS values, and draws background images.
 * GraphicsCache memoizes fonts, colors, brushes, pens, borders, backgrounds and images, keyed by
 * value or hash, so sharing one instance lets equal styles reuse the same objects. It finds image
 * files through the current page or the stylesheet paths, and font files in FontDirectory.
 * BackgroundTiling is created by CssStyle.ApplyBackground. When the report draws it, it fetches
 * the texture brush from the same cache and fills the area according to the CSS repeat and
 * position. Dispose releases the System.Drawing fonts and the measuring Graphics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Web.UI;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Web.UI.GridControls;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report;

namespace Infragistics.Documents.Reports
{
    /// <summary>
    /// Draws a CSS background image inside an element area, honoring repeat and vertical centering.
    /// </summary>
    internal class BackgroundTiling : global::Infragistics.Documents.Reports.Report.IDrawing
    {
        private GraphicsCache graphicsCache;

        string image;
        CssBackground background;

        public BackgroundTiling(string image, CssBackground background, GraphicsCache graphicsCache)
        {
            this.background = background;
            this.image = image;
            this.graphicsCache = graphicsCache;
            // Only double quotes are trimmed, so a value written as "a.png" with quotes becomes
            // a.png.
            if (this.image != null) this.image = this.image.Trim("\"".ToCharArray());
        }

        void global::Infragistics.Documents.Reports.Report.IDrawing.OnDraw(global::Infragistics.Documents.Reports.Graphics.IGraphics graphics, float x, float y, float width, float height)
        {
            // Fills the whole area with the graphics' current brush before the texture brush is
            // assigned.
            graphics.FillRectangle(x, y, width, height);

            // When the image cannot be resolved, only the plain fill above is drawn.
            global::Infragistics.Documents.Reports.Graphics.TextureBrush brush = graphicsCache.GetTextureBrush(image);
            if (brush != null)
            {
                graphics.Brush = brush;
                // The image size in points, because the brush scale converts one image pixel to
                // points.
                float w = brush.Image.Width * brush.ScaleX;
                float h = brush.Image.Height * brush.ScaleY;

                // Only the first position entry is read. Only Center changes anything, and only
                // the vertical offset.
                if (background.Positions.Count > 0 && background.Positions[0] is BackgroundPosition)
                {
                    BackgroundPosition position = (BackgroundPosition)background.Positions[0];

                    if (position == BackgroundPosition.Center)
                    {
                        float centerPoint = h / 2;
                        float cellCenterPoint = height / 2;

                        // For an image taller than the area, the offset goes negative. For
                        // example, a 60pt image in a 40pt cell gives 20 - 30 = -10.
                        if (h > height)
                        {
                            // background is overflowing the div, we can't offset it more
                            brush.OffsetY = cellCenterPoint - centerPoint;
                        }
                        else
                        {
                            // Example: a 40pt cell and a 10pt image give (20 - 5) % 10 = 5, so the
                            // offset is 5. A 30pt cell gives 10 % 10 = 0. A 34pt cell gives 12 %
                            // 10 = 2, so the offset is 2.
                            brush.OffsetY = (cellCenterPoint - centerPoint) % h;
                        }
                    }
                }

                // Every fill starts at the area origin. The default case, which includes Repeat,
                // tiles the whole area.
                switch (background.Repeat)
                {
                    case BackgroundRepeat.No_Repeat:
                        graphics.FillRectangle(x, y, w, h);
                        break;

                    case BackgroundRepeat.Repeat_X:
                        graphics.FillRectangle(x, y, width, h);
                        break;

                    case BackgroundRepeat.Repeat_Y:
                        graphics.FillRectangle(x, y, w, height);
                        break;

                    default:
                        graphics.FillRectangle(x, y, width, height);
                        break;
                }
                
            }
        }

        public string Image { get { return image; } }
    }

    /// <summary>
    /// One cache per export. Values are keyed by value or by hash, and entries live until the cache
    /// is dropped.
    /// </summary>
    internal class GraphicsCache : IDisposable
    {
        // quick cache
        Dictionary<int, global::Infragistics.Documents.Reports.Graphics.Font> fonts = new Dictionary<int, global::Infragistics.Documents.Reports.Graphics.Font>();
        /// <summary>
        /// Pens and borders are keyed by a single double that combines style, width and color hash,
        /// as built in GetSolidBorder.
        /// </summary>
        Dictionary<double, global::Infragistics.Documents.Reports.Report.Border> solidBorders = new Dictionary<double, global::Infragistics.Documents.Reports.Report.Border>();
        Dictionary<double, global::Infragistics.Documents.Reports.Graphics.Pen> solidPens = new Dictionary<double, global::Infragistics.Documents.Reports.Graphics.Pen>();
        Dictionary<string, global::Infragistics.Documents.Reports.Report.Background> imageBackground = new Dictionary<string, global::Infragistics.Documents.Reports.Report.Background>();
        Dictionary<string, global::Infragistics.Documents.Reports.Graphics.TextureBrush> textureBrushes = new Dictionary<string, global::Infragistics.Documents.Reports.Graphics.TextureBrush>();
        Dictionary<string, global::Infragistics.Documents.Reports.Graphics.Image> images = new Dictionary<string, global::Infragistics.Documents.Reports.Graphics.Image>();
        Dictionary<System.Drawing.Color, global::Infragistics.Documents.Reports.Report.Background> solidBackgrounds = new Dictionary<System.Drawing.Color, global::Infragistics.Documents.Reports.Report.Background>();
        Dictionary<System.Drawing.Color, global::Infragistics.Documents.Reports.Graphics.SolidColorBrush> solidBrushes = new Dictionary<System.Drawing.Color, global::Infragistics.Documents.Reports.Graphics.SolidColorBrush>();
        Dictionary<System.Drawing.Color, global::Infragistics.Documents.Reports.Graphics.Color> colors = new Dictionary<System.Drawing.Color, global::Infragistics.Documents.Reports.Graphics.Color>();

        /// <summary>
        /// Measurement fonts are keyed by the report font's hash. Dispose releases them.
        /// </summary>
        Dictionary<int, System.Drawing.Font> systemFonts = new Dictionary<int, System.Drawing.Font>();
        /// <summary>
        /// Maps a font family name to the first .ttf file in FontDirectory that provides it.
        /// </summary>
        Dictionary<string, string> fontFiles = new Dictionary<string, string>();

        StyleSheet stylesheet;
        /// <summary>
        /// Created and filled once, on the first lookup of a font file.
        /// </summary>
        System.Drawing.Text.PrivateFontCollection fontCollection;
        /// <summary>
        /// Created lazily by MeasureHeight on a 1x1 bitmap.
        /// </summary>
        System.Drawing.Graphics graphics;
        string fontDirectory;
        /// <summary>
        /// With ResourceFontsOnly, fonts from FontDirectory are embedded and system fonts are not.
        /// </summary>
        EmbedFonts embedFonts = EmbedFonts.ResourceFontsOnly;

        public GraphicsCache(StyleSheet stylesheet)
        {
            this.stylesheet = stylesheet;
        }

        public global::Infragistics.Documents.Reports.Graphics.Font GetFont(CssFont cssFont, TextDecoration textDecoration)
        {
            // The key is only a hash, so two different CssFonts with the same hash share one Font.
            // TextDecoration is part of the key, so each decoration of a font gets its own Font.
            int key = unchecked(cssFont.GetHashCode() * 31 + (int)textDecoration);
            // A repeated request returns the same Font instance.
            if (fonts.ContainsKey(key)) return fonts[key];

            // attempt to get the custom TTF font
            global::Infragistics.Documents.Reports.Graphics.Font newFont = null;
            // A font file is tried only when FontDirectory is set and a family with exactly this
            // name was found there.
            if (!string.IsNullOrEmpty(FontDirectory))
            {
                string filename = GetFontFilename(cssFont.FamilyName);
                if (filename != null)
                {
                    // no need to resolve its value because of the directory usage
                    newFont = new global::Infragistics.Documents.Reports.Graphics.Font(cssFont.FamilyName, cssFont.SizeResolved, filename);
                    // Directory fonts are embedded under every setting except None.
                    newFont.Preferences.Embed = (FontsEmbedded != EmbedFonts.None);
                }
            }

            // pass in the PIXEL size - converted to point when fetching
            if (newFont == null)
            {
                newFont = new global::Infragistics.Documents.Reports.Graphics.Font(cssFont.FamilyName, cssFont.SizeResolved);
                // Fonts without a file are embedded only under All.
                newFont.Preferences.Embed = (FontsEmbedded == EmbedFonts.All);
            }

            // bold/italic
            newFont.Bold = cssFont.IsBold;
            newFont.Italic = cssFont.IsItalic;

            // ul/strikeout
            switch (textDecoration)
            {
                case TextDecoration.Underline: newFont.Underline = true; break;
                case TextDecoration.Line_Through: newFont.Strikeout = true; break;
            }

            fonts.Add(key, newFont);
            return newFont;
        }

        /// <summary>
        /// The files are listed on every call, but the collection is loaded only once. Each family
        /// is mapped to the first file that provides it when the collection is loaded.
        /// </summary>
        private string GetFontFilename(string fontName)
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(FontDirectory);
            // The directory is listed on every call, even though the list is used only the first
            // time.
            System.IO.FileInfo[] allTTFs = di.GetFiles("*.ttf");

            // load up the private collection if not done so already
            if (fontCollection == null)
            {
                fontCollection = new System.Drawing.Text.PrivateFontCollection();
                foreach (System.IO.FileInfo file in allTTFs)
                {
                    fontCollection.AddFontFile(file.FullName);
                    using (System.Drawing.Text.PrivateFontCollection single = new System.Drawing.Text.PrivateFontCollection())
                    {
                        single.AddFontFile(file.FullName);
                        foreach (System.Drawing.FontFamily family in single.Families)
                        {
                            // When two files provide the same family, the first file listed keeps
                            // the mapping.
                            if (!fontFiles.ContainsKey(family.Name)) fontFiles.Add(family.Name, file.FullName);
                        }
                    }
                }
            }

            // The lookup uses the dictionary's default string comparison, so the family name must
            // match exactly.
            if (fontFiles.ContainsKey(fontName))
                return fontFiles[fontName];

            // fall though, because its just not there
            return null;
        }

        public global::Infragistics.Documents.Reports.Report.Border GetSolidBorder(System.Drawing.Color color, float width, BorderStyle borderStyle)
        {
            // Combines the parts into one key. For example, a 0.75pt width contributes 7500, and
            // the color hash is scaled by 10,000,000. Equal color, width and style therefore reuse
            // one Border.
            double key = (int)borderStyle + (width * 10000) + (color.GetHashCode() * 10000000);
            if (solidBorders.ContainsKey(key)) return solidBorders[key];

            global::Infragistics.Documents.Reports.Report.Border border = new global::Infragistics.Documents.Reports.Report.Border(GetSolidPen(color, width, borderStyle));
            solidBorders.Add(key, border);
            return border;
        }

        private static global::Infragistics.Documents.Reports.Graphics.DashStyle GetDashStyle(BorderStyle borderStyle)
        {
            // Dotted maps to Dot and Dashed maps to Dash. Every other style draws solid.
            switch (borderStyle)
            {
                case BorderStyle.Dotted: return global::Infragistics.Documents.Reports.Graphics.DashStyle.Dot;
                case BorderStyle.Dashed: return global::Infragistics.Documents.Reports.Graphics.DashStyle.Dash;
                default:
                    return global::Infragistics.Documents.Reports.Graphics.DashStyle.Solid;
            }
        }

        public global::Infragistics.Documents.Reports.Graphics.Pen GetSolidPen(System.Drawing.Color color, float width, BorderStyle borderStyle)
        {
            // Uses the same key formula as GetSolidBorder, so a border and its pen are cached
            // under matching keys.
            double key = (int)borderStyle + (width * 10000) + (color.GetHashCode() * 10000000);
            if (solidPens.ContainsKey(key)) return solidPens[key];

            // The pen is built at twice the requested width.
            global::Infragistics.Documents.Reports.Graphics.Pen pen = new global::Infragistics.Documents.Reports.Graphics.Pen(GetColor(color), width * 2, GetDashStyle(borderStyle));
            solidPens.Add(key, pen);
            return pen;
        }

        public global::Infragistics.Documents.Reports.Report.Background GetImageBackground(string imagePath, BackgroundRepeat repeat)
        {
            // Backgrounds are cached by image path alone.
            if (imageBackground.ContainsKey(imagePath)) return imageBackground[imagePath];

            global::Infragistics.Documents.Reports.Report.Background bg = new global::Infragistics.Documents.Reports.Report.Background(GetTextureBrush(imagePath));
            imageBackground.Add(imagePath, bg);
            return bg;
        }

        public global::Infragistics.Documents.Reports.Graphics.TextureBrush GetTextureBrush(string imagePath)
        {
            // A failed lookup is not cached, so the next call tries to resolve the image again.
            if (textureBrushes.ContainsKey(imagePath)) return textureBrushes[imagePath];

            // lood up resize or swap
            global::Infragistics.Documents.Reports.Graphics.Image curimage = GetImage(imagePath);
            if (curimage != null)
            {
                // size it correctly
                global::Infragistics.Documents.Reports.Graphics.TextureBrush tb = new global::Infragistics.Documents.Reports.Graphics.TextureBrush(curimage);
                // Scales one image pixel to PixelsToPoints(1) points, so the image keeps its pixel
                // size on the page.
                tb.ScaleX = Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints(1);
                tb.ScaleY = Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints(1);
                textureBrushes.Add(imagePath, tb);
                return tb;
            }

            return null;
        }

        public global::Infragistics.Documents.Reports.Graphics.Image GetImage(string imagePath)
        {
            if (images.ContainsKey(imagePath)) return images[imagePath];

            // lood up resize or swap
            string filename = ResolvePath(imagePath);
            if (!string.IsNullOrEmpty(filename))
            {
                // ok create the image, its 0 based
                Infragistics.Documents.Reports.Graphics.Image img;
                try
                {
                    img = new global::Infragistics.Documents.Reports.Graphics.Image(filename);
                }
                catch (System.Net.WebException)
                {
                    // A WebException while loading the image returns null without caching, so a
                    // later call retries the load.
                    return null;
                }
                // Every loaded image is embedded in the document.
                img.Preferences.Embed = true;
                images.Add(imagePath, img);
                return img;
            }

            return null;
        }

        public global::Infragistics.Documents.Reports.Report.Background GetSolidBackground(System.Drawing.Color color)
        {
            if (solidBackgrounds.ContainsKey(color)) return solidBackgrounds[color];

            global::Infragistics.Documents.Reports.Report.Background bg = new global::Infragistics.Documents.Reports.Report.Background(GetSolidBrush(color));
            solidBackgrounds.Add(color, bg);
            return bg;
        }

        public global::Infragistics.Documents.Reports.Graphics.SolidColorBrush GetSolidBrush(System.Drawing.Color color)
        {
            if (solidBrushes.ContainsKey(color)) return solidBrushes[color];

            global::Infragistics.Documents.Reports.Graphics.SolidColorBrush b = new global::Infragistics.Documents.Reports.Graphics.SolidColorBrush(GetColor(color));
            solidBrushes.Add(color, b);
            return b;
        }

        public global::Infragistics.Documents.Reports.Graphics.Color GetColor(System.Drawing.Color color)
        {
            // Fix for CR#62986 - Sprint 84
            if (!color.IsKnownColor && color.IsNamedColor)
            {

                // Handles colors that SetProperty kept as raw text through Color.FromName. For
                // example, "rgb(10, 20, 30)" is cut to "10, 20, 30", split on commas and parsed to
                // FromArgb(10, 20, 30). Fewer than three parts gives Color.Empty.
                if (color.Name.ToLower().Contains("rgb("))
                {
                    var tempColorString = color.Name.Substring(color.Name.IndexOf('(') + 1);
                    var tempColorResultArray = tempColorString.Substring(0, tempColorString.IndexOf(')')).Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
                    if (tempColorResultArray.Length >= 3)
                        color = System.Drawing.Color.FromArgb(int.Parse(tempColorResultArray[0]), int.Parse(tempColorResultArray[1]), int.Parse(tempColorResultArray[2]));
                    else
                        color = System.Drawing.Color.Empty;
                }
                else
                {
                    try
                    {
                        // Other unknown names get a second attempt as lower-cased, trimmed HTML
                        // color text. Failure gives Color.Empty.
                        color = System.Drawing.ColorTranslator.FromHtml(color.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture).Trim());
                    }
                    catch (Exception)
                    {
                        color = System.Drawing.Color.Empty;
                    }
                }
            }


            // The cache key is the resolved color, so equal colors reached from different text
            // share one entry.
            if (colors.ContainsKey(color)) return colors[color];

            global::Infragistics.Documents.Reports.Graphics.Color c = new global::Infragistics.Documents.Reports.Graphics.Color(color);
            colors.Add(color, c);
            return c;
        }


        public float MeasureHeight(string text, global::Infragistics.Documents.Reports.Graphics.Font font, int width)
        {
            // we need a graphics impl
            if (graphics == null)
            {
                // Only this measuring surface is needed, because text is measured and never drawn.
                graphics = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1, 1));
            }

            System.Drawing.Font f = GetSystemFont(font);
            // Returns the height that the text takes when wrapped at the given width.
            return graphics.MeasureString(text, f, width).Height;
        }

        private System.Drawing.Font GetSystemFont(global::Infragistics.Documents.Reports.Graphics.Font font)
        {
            // no equals based on styles
            int key = font.GetHashCode();
            if (systemFonts.ContainsKey(key)) return systemFonts[key];

            System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;
            if (font.Bold) fs |= System.Drawing.FontStyle.Bold;
            if (font.Italic) fs |= System.Drawing.FontStyle.Italic;

            // The System.Drawing font carries bold and italic, but not underline or strikeout.
            System.Drawing.Font value = new System.Drawing.Font(font.Name, font.Size, fs);
            systemFonts.Add(key, value);
            return value;
        }

        public string FontDirectory { get { return fontDirectory; } set { fontDirectory = value; } }
        public EmbedFonts FontsEmbedded { get { return embedFonts; } set { embedFonts = value; } }

        /// <summary>
        /// The stylesheet paths that ResolvePath searches, in order, after the page mapping.
        /// </summary>
        public List<string> StylesheetPath
        {
            get { return stylesheet.LinkedClasses.StylesheetPath; }
        }

        private static string CreateKey(object first, object second)
        {
            StringBuilder sb = new StringBuilder();
            if (first != null) sb.Append(first.GetHashCode());
            sb.Append("_");
            if (second != null) sb.Append(second.GetHashCode());
            return sb.ToString();
        }

        private static string CreateKey(object first, object second, object third)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(CreateKey(first, second));

            sb.Append("_");
            if (third != null) sb.Append(third.GetHashCode());
            return sb.ToString();
        }

        private string ResolvePath(string filename)
        {
            // check for main project root - ASPX
            if (System.Web.HttpContext.Current != null && System.Web.HttpContext.Current.CurrentHandler is System.Web.UI.Page)
            {
                string root = null;
                try
                {
                    // A path that MapPath rejects leaves root null, and File.Exists(null) returns
                    // false.
                    root = ((System.Web.UI.Page)System.Web.HttpContext.Current.CurrentHandler).MapPath(filename);
                }
                catch (System.Web.HttpException) { }

                if (System.IO.File.Exists(root)) return new System.IO.FileInfo(root).FullName;
            }


            // Paths are tried in list order, and the first local file found wins.
            foreach (string path in StylesheetPath)
            {
                // web link
                if (path.StartsWith("http"))
                {
                    // if its a http link, take it as such
                    if (filename.StartsWith(path))
                        return filename;
                    else
                        return path + "/" + filename;
                }
                

                // otehrwise, relative
                string partialPath = path + "\\" + filename;

                if (System.IO.File.Exists(partialPath))
                    return new System.IO.FileInfo(partialPath).FullName;
            }

            return null;
        }

        void IDisposable.Dispose()
        {
            // Only the system fonts and the measuring Graphics are released. Report objects in the
            // other caches stay referenced.
            if (systemFonts != null)
            {
                foreach (var zap in systemFonts)
                {
                    if (zap.Value != null) zap.Value.Dispose();
                }
            }

            if (graphics != null) graphics.Dispose();
            graphics = null;
        }
    }
}
