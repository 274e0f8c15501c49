// The 063 controls the pages post back through, other than the grid: a WebDataMenu item click
// reaches the page's ItemClick handler, a WebDropDown selection reaches its selected item and
// SelectionChanged, a date typed into a WebDateTimeEditor reaches its Value; and a page declaring
// a WebSplitter with templated panes, as the explorer pages do, renders them. The pages run in-process
// as ASP.NET runs them (AspNetHost). Client scripts are not in the tree: the menu's items post back
// as links ("ItemClick:<item address>"), the drop-down is a select of item indexes, the editor a
// text input.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.NavigationControls;
using Xunit;

namespace LWWeb.Tests
{
    public class WebControlPostBackTests
    {
        [Fact]
        public void MenuItemClickReachesTheItemClickHandler()
        {
            string[] result = (string[])AspNetHost.Run(typeof(PostBackScenarios), "ClickMenuItem", 1);
            // result: the posted event argument, the clicked item's text in the handler
            Assert.Equal("ItemClick:1", result[0]);
            Assert.Equal("Analysis Info", result[1]);
        }

        [Fact]
        public void DropDownSelectionReachesTheSelectedItem()
        {
            string[] result = (string[])AspNetHost.Run(typeof(PostBackScenarios), "SelectDropDownItem", 2);
            // result: selected index, selected value, the new selection in SelectionChanged, the
            // option marked selected in the response
            Assert.Equal(new[] { "2", "c", "2", "Gamma" }, result);
        }

        [Fact]
        public void DateTypedIntoTheEditorReachesItsValue()
        {
            object value = AspNetHost.Run(typeof(PostBackScenarios), "TypeDate", "05/03/2024");
            Assert.Equal(new DateTime(2024, 3, 5), value);
        }

        [Fact]
        public void DayPastTheEndOfTheMonthLeavesTheEditorEmpty()
        {
            object value = AspNetHost.Run(typeof(PostBackScenarios), "TypeDate", "31/02/2024");
            Assert.Equal(DateTime.MinValue, value);
        }

        [Fact]
        public void SplitterDeclaredInMarkupRendersItsPanes()
        {
            string html = (string)AspNetHost.Run(typeof(PostBackScenarios), "RenderLayoutPage");
            // each pane's template in its own cell, 15% and 85% wide, in the order declared
            Assert.Matches("<td[^>]*width:15%[^>]*>\\s*<div[^>]*>\\s*<span class=\"left\">tree</span>", html);
            Assert.Matches("<td[^>]*width:85%[^>]*>\\s*<div[^>]*>\\s*<span class=\"right\">samples</span>", html);
            Assert.True(html.IndexOf("tree</span>", StringComparison.Ordinal) < html.IndexOf("samples</span>", StringComparison.Ordinal));
        }
    }

    /// <summary>Scenarios run inside the ASP.NET domain (see AspNetHost).</summary>
    internal static class PostBackScenarios
    {
        private static string PostBack(Page first, Page second, IDictionary<string, string> fields)
        {
            string html = AspNetHost.ProcessPage(first, null);
            return AspNetHost.ProcessPage(second, AspNetHost.PostBody(html, fields));
        }

        public static string[] ClickMenuItem(int index)
        {
            string html = AspNetHost.ProcessPage(new MenuPage(), null);
            // the link a browser follows: javascript:__doPostBack('menu','ItemClick:1')
            Match link = Regex.Match(html, "__doPostBack\\(&#39;menu&#39;,&#39;(ItemClick:" + index + ")&#39;\\)");
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["__EVENTTARGET"] = "menu";
            fields["__EVENTARGUMENT"] = link.Groups[1].Value;
            MenuPage page = new MenuPage();
            AspNetHost.ProcessPage(page, AspNetHost.PostBody(html, fields));
            return new string[] { link.Groups[1].Value, page.ClickedText };
        }

        public static string[] SelectDropDownItem(int index)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["dd$sel"] = index.ToString();
            DropDownPage page = new DropDownPage();
            string html = PostBack(new DropDownPage(), page, fields);
            Match selected = Regex.Match(html, "<option value=\"\\d\" selected=\"selected\">\\s*([^<\\s]*)");
            return new string[]
            {
                page.DropDown.SelectedItemIndex.ToString(),
                page.DropDown.SelectedValue,
                page.NewSelection,
                selected.Groups[1].Value
            };
        }

        public static object TypeDate(string text)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["date"] = text;
            EditorPage page = new EditorPage();
            PostBack(new EditorPage(), page, fields);
            return page.Editor.Value;
        }

        private const string LayoutPage = @"<%@ Page Language=""C#"" %>
<%@ Register Assembly=""Infragistics.Web"" Namespace=""Infragistics.Web.UI.LayoutControls"" TagPrefix=""ig"" %>
<html><body><form id=""form1"" runat=""server""><asp:ScriptManager ID=""sm"" runat=""server"" />
<ig:WebSplitter ID=""WebSplitterExpMain"" runat=""server"" DynamicResize=""True"">
    <Panes>
        <ig:SplitterPane runat=""server"" Size=""15%"" BackColor=""#B0CEE6""><Template><span class=""left"">tree</span></Template></ig:SplitterPane>
        <ig:SplitterPane runat=""server"" Size=""85%"" ScrollBars=""Auto""><Template><span class=""right"">samples</span></Template></ig:SplitterPane>
    </Panes>
</ig:WebSplitter>
</form></body></html>
";

        public static string RenderLayoutPage()
        {
            return AspNetHost.ProcessFile("Layout.aspx", LayoutPage);
        }
    }

    /// <summary>The page's form with a ScriptManager, as the site's pages have.</summary>
    internal abstract class FormPage : Page
    {
        protected HtmlForm Form1 { get; private set; }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.Form1 = new HtmlForm();
            this.Form1.ID = "form1";
            this.Controls.Add(this.Form1);
            ScriptManager scriptManager = new ScriptManager();
            scriptManager.ID = "sm";
            this.Form1.Controls.Add(scriptManager);
        }
    }

    /// <summary>A context menu bound on every request to the texts kept for it, as ResultEntry does.</summary>
    internal class MenuPage : FormPage
    {
        private WebDataMenu _menu;

        public string ClickedText { get; private set; }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            _menu = new WebDataMenu();
            _menu.ID = "menu";
            _menu.ItemClick += delegate(object sender, DataMenuItemEventArgs e) { this.ClickedText = e.Item.Text; };
            this.Form1.Controls.Add(_menu);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _menu.Items.Clear();
            _menu.DataSource = new string[] { "Enter or Load Results", "Analysis Info", "Document Objects" };
            _menu.DataBind();
        }
    }

    internal class DropDownPage : FormPage
    {
        public WebDropDown DropDown { get; private set; }
        public string NewSelection { get; private set; }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.DropDown = new WebDropDown();
            this.DropDown.ID = "dd";
            this.DropDown.DisplayMode = DropDownDisplayMode.DropDownList;
            string[] texts = { "Alpha", "Beta", "Gamma" };
            for (int i = 0; i < texts.Length; i++)
            {
                DropDownItem item = new DropDownItem();
                item.Text = texts[i];
                item.Value = ((char)('a' + i)).ToString();
                this.DropDown.Items.Add(item);
            }
            this.DropDown.SelectionChanged += delegate(object sender, DropDownSelectionChangedEventArgs e) { this.NewSelection = string.Join(",", e.NewSelection); };
            this.Form1.Controls.Add(this.DropDown);
        }
    }

    internal class EditorPage : FormPage
    {
        public WebDateTimeEditor Editor { get; private set; }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.Editor = new WebDateTimeEditor();
            this.Editor.ID = "date";
            this.Editor.EditModeFormat = "dd/MM/yyyy";
            this.Form1.Controls.Add(this.Editor);
        }
    }
}
