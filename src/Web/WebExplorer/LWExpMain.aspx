<%@ Page Title="Web Explorer" Language="C#" MasterPageFile="~/MasterPage/MasterPage.master" AutoEventWireup="true"
    CodeFile="LWExpMain.aspx.cs" Inherits="ASP.LWExpMain" MaintainScrollPositionOnPostBack="true"
    EnableViewStateMac="true" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>

<%@ Register Src="~/UserControls/MessageBox.ascx" TagName="MessageBox" TagPrefix="uc1" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Infragistics.Web" Namespace="Infragistics.Web.UI.GridControls" TagPrefix="ig" %>
<%@ Register Assembly="Infragistics.Web" Namespace="Infragistics.Web.UI.LayoutControls" TagPrefix="ig" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript" id="igClientScript">
        var SAMPNO_COL = 4;
        var SelectedSampNos = new Array();

        function getGrid() {
            return $find('<%= SampleGridView.ClientID %>');
        }

        function SetSize() {
            setTabCookie("PageName", "LWExpMain", "", "/");
            setSizeMain();
        }

        function SampleGridView_Initialize(grid, eventArgs) {
            var splitter = $find('<%= WebSplitterExpRightPen.ClientID %>');
            var panes = splitter.get_panes();
            var paneHeight = panes[0].get_size();
        }

        // A click on a sample: on one of its icons opens the sample's comments, special information or
        // objects; elsewhere the server lists the sample's results (HiddenSampNo, btnAsyncPostBackTrigger).
        function SampleGridView_CellSelect(grid, eventArgs) {
            var cell = eventArgs.get_item();
            if (eventArgs.get_type() != 'cell' || eventArgs.get_browserEvent().ctrlKey || eventArgs.get_browserEvent().shiftKey)
                return;
            var strSampleNo = cell.get_row().get_dataKey()[0];
            var query = '?SampNo=' + encodeURIComponent(strSampleNo) + '&Acode=_SAMPLE_';
            if (OpenIconPopup(cell, query))
                return;
            var HiddenSampNo = document.getElementById('<%= HiddenSampNo.ClientID %>');
            HiddenSampNo.value = strSampleNo;
            document.getElementById('<%= btnAsyncPostBackTrigger.ClientID %>').click();
        }

        // The samples chosen, which the Report button reports on (HiddenSampleList).
        function SampleGridView_RowSelection(grid, eventArgs) {
            var rows = eventArgs.getSelectedRows();
            SelectedSampNos = new Array();
            for (var i = 0; i < rows.get_length(); i++)
                SelectedSampNos.push(rows.getItem(i).get_dataKey()[0]);
            document.getElementById('<%= HiddenSampleList.ClientID %>').value = SelectedSampNos.join(',');
        }

        // A click on a result: the server reads its analysis, analyte and unit (HiddenField1); on one of
        // its icons it opens the analysis' comments, special information or objects, or its history.
        function ResultGridView_MouseDown(grid, eventArgs) {
            var cells = eventArgs.getSelectedCells();
            if (cells.get_length() == 0)
                return;
            var cell = cells.getItem(0);
            var row = cell.get_row();
            var aCode = row.get_cellByColumnKey('AnlCode').get_value();
            var valAnalyte = row.get_cellByColumnKey('Analyte').get_value();
            var valUnit = row.get_cellByColumnKey('Unit').get_value();
            var HiddenField1 = document.getElementById('<%= HiddenField1.ClientID %>');
            HiddenField1.value = aCode + '#,#' + valAnalyte + '#,#' + valUnit;
            var strSampNo = document.getElementById('<%= HiddenSampNo.ClientID %>').value;
            if (!OpenIconPopup(cell, '?SampNo=' + encodeURIComponent(strSampNo) + '&Acode=' + encodeURIComponent(aCode))
                && cell.get_column().get_key() == 'iHistory')
                document.getElementById('<%= btnHistory.ClientID %>').click();
        }

        // Opens the popup of an icon cell that shows its icon; false for any other cell.
        function OpenIconPopup(cell, query) {
            if (cell.get_element().getElementsByTagName('img').length == 0)
                return false;
            switch (cell.get_column().get_key()) {
                case 'iComments': OpenPopup('LWExpComments.aspx' + query, 300, 540, false, null, false); return true;
                case 'iSpecInfo': OpenPopup('LWSpecInfo.aspx' + query, 400, 600, false, null, false); return true;
                case 'iObjects': OpenPopup('LWExpObjects.aspx' + query, 400, 600, false, null, false); return true;
            }
            return false;
        }

        // The sample grid takes the height its pane is given.
        function DoResize(splitter, eventArgs) {
            var prev = eventArgs.get_prevPane();
            if (document.getElementById('<%= SampleGridView.ClientID %>') != null) {
                document.getElementById('<%= SampleGridView.ClientID %>').style.height = prev.get_size() + 'px';
            }
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder3" runat="server">
    <asp:UpdatePanel ID="UpdatePanelMaster" runat="server">
        <ContentTemplate>
            <table id="tblExpMain" bgcolor="#b0cee6" border="0" style="width: 100%; height: 100%;"
                cellpadding="0" cellspacing="0">
                <tr>
                    <td height="1px">
                        <uc1:MessageBox ID="Messagebox" runat="server" />
                    </td>
                </tr>
                <tr>
                    <td align="left" style="position: relative; z-index: 500">
                        <table border="0" width="100%">
                            <tr>
                                <td width="5px" class="auto-style1">
                                </td>
                                <td width="67px" align="left" valign="middle" class="auto-style1">
                                    <asp:Label ID="LblFromDate" runat="server" Text="From Date"></asp:Label>
                                </td>
                                <td width="112px" align="left" valign="middle" class="auto-style2">
                                    <asp:TextBox ID="FromDateTextBox" runat="server" CssClass="TextBoxCss" Enabled="false"
                                        Width="75px"></asp:TextBox><span class="CalenderCss"><asp:ImageButton ID="ImageButtonFromDate"
                                            runat="server" Style="cursor: pointer" ToolTip="Click to view Calender" ImageUrl="~/WebExplorer/Images/Calendar.gif" /></span>
                                </td>
                                <td width="50px" align="left" valign="middle" style="padding-left: 15px" class="auto-style1">
                                    <asp:Label ID="LblToDate" runat="server" Text="To Date"></asp:Label>
                                </td>
                                <td width="112px" align="left" valign="middle" class="auto-style2">
                                    <asp:TextBox ID="ToDateTextBox" runat="server" CssClass="TextBoxCss" Enabled="false"
                                        Width="75px"></asp:TextBox><span class="CalenderCss"><asp:ImageButton ID="ImageButtonToDate"
                                            runat="server" Style="cursor: pointer" ToolTip="Click to view Calender" ImageUrl="~/WebExplorer/Images/Calendar.gif" /></span>
                                    <asp:CustomValidator ID="CustomValidator1" runat="server" Style="padding-right: 1px"
                                        ErrorMessage="To Date Should be Greater than From Date" ControlToValidate="FromDateTextBox"
                                        OnServerValidate="ServerValidation"><span style="cursor:pointer"  title="To Date Should be Greater than From Date" >?</span></asp:CustomValidator>
                                </td>
                                <td align="left" valign="middle" class="auto-style1">
                                    <asp:DropDownList ID="SelectReportDropDown" runat="server" AutoPostBack="false" Width="220px">
                                    </asp:DropDownList>
                                    <asp:Button ID="btnReport" runat="server" Text="Report" OnClick="DoReport_Click" />
                                    <asp:HiddenField ID="HiddenSampleList" runat="server" />
                                </td>
                                <td align="right" valign="middle" class="auto-style1">
                                    <asp:ImageButton ID="RefreshButton1" runat="server" Style="cursor: pointer" alt="Refresh"
                                        Width="89px" Height="32px" border="0" OnClick="RefreshButton1_Click" />
                                    <asp:Button ID="RefreshButton" runat="server" Visible="false" CssClass="ButtonCss"
                                        Text="Refresh" OnClick="RefreshButton_Click" />
                                    <ajaxToolkit:CalendarExtender ID="calendarButtonExtender" runat="server" TargetControlID="FromDateTextBox"
                                        PopupButtonID="ImageButtonFromDate" />
                                    <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="ToDateTextBox"
                                        PopupButtonID="ImageButtonToDate" />
                                </td>
                            </tr>
                        </table>
                    </td>
                </tr>
                <tr valign="top" style="height: 100%;" align="left">
                    <td id="TDExpMain" style="width: 100%; height: 100%;" align="left" valign="top" bgcolor="#b0cee6">
                        <ig:WebSplitter ID="WebSplitterExpMain" runat="server" DynamicResize="True">
                            <Panes>
                                <ig:SplitterPane runat="server" Size="15%" BackColor="#B0CEE6">
                                    <Template>
                                        <asp:TreeView ID="MasterTreeView" runat="server" CssClass="TreeviewExplorer" CollapseImageUrl="../Images/Icon_Minus.gif"
                                            ExpandImageUrl="../Images/Icon_Plus.gif" LineImagesFolder="~/TreeLineImages"
                                            Style="overflow: no-display" ExpandDepth="1" ImageSet="Arrows" OnSelectedNodeChanged="MasterTreeView_SelectedNodeChanged">
                                            <HoverNodeStyle CssClass="HoverNodeStyleCss" Font-Underline="True" ForeColor="#5555DD" />
                                            <ParentNodeStyle CssClass="ParentNodeStyleCss" Font-Bold="False" />
                                            <LeafNodeStyle CssClass="LeafNodeStyleCss" />
                                            <SelectedNodeStyle CssClass="SelectedNodeStyleCss" Font-Underline="True" ForeColor="#5555DD"
                                                HorizontalPadding="0px" VerticalPadding="0px" />
                                            <NodeStyle CssClass="NodeStyleCss" Font-Names="Verdana" Font-Size="8pt" ForeColor="Black"
                                                HorizontalPadding="5px" NodeSpacing="0px" VerticalPadding="0px" />
                                        </asp:TreeView>
                                    </Template>
                                </ig:SplitterPane>
                                <ig:SplitterPane runat="server" ClientIDMode="Predictable" BackColor="#B0CEE6" Size="85%"
                                    ScrollBars="Auto" FrameScrolling="False">
                                    <Template>
                                        <ig:WebSplitter ID="WebSplitterExpRightPen" runat="server" Orientation="Horizontal"
                                            DynamicResize="True" ResizeWithBrowser="True">
                                            <Panes>
                                                <ig:SplitterPane runat="server" Size="50%" ScrollBars="Auto" FrameScrolling="False"
                                                    EnableRelativeLayout="True">
                                                    <Template>
                                                        <ig:WebHierarchicalDataGrid ID="SampleGridView" runat="server" DataKeyFields="Sample No"
                                                            DefaultColumnWidth="200px" ItemCssClass="RowStyleDefault" AltItemCssClass="RowAlternateStyleDefaul"
                                                            HeaderCaptionCssClass="HeaderStyleDefault Border_Left" AutoGenerateColumns="False"
                                                            EnableDataViewState="False" EnableAjax="False" Height="330px" Width="100%"
                                                            OnInitializeRow="SampleGridView_InitializeRow">
                                                            <Columns>
                                                                <ig:TemplateDataField Key="iComments" Width="25px" CssClass="center_align">
                                                                    <ItemTemplate>
                                                                        <asp:Image ID="imgComment" runat="server" OnClientClick="DeleteRow(); return false;"
                                                                            ImageUrl="../Images/white_box.gif" />
                                                                    </ItemTemplate>
                                                                    <HeaderTemplate>
                                                                        <img src='../Images/white_box.gif' alt="Comments" />
                                                                    </HeaderTemplate>
                                                                </ig:TemplateDataField>
                                                                <ig:TemplateDataField Key="iSpecInfo" Width="25px" CssClass="center_align">
                                                                    <HeaderTemplate>
                                                                        <img src="../Images/icon_i.gif" alt="Info" />
                                                                    </HeaderTemplate>
                                                                    <ItemTemplate>
                                                                        <asp:Image ID="imgSpecInfo" runat="server" OnClientClick="DeleteRow(); return false;"
                                                                            ImageUrl="../Images/icon_i.gif" CssClass="center_align" />
                                                                    </ItemTemplate>
                                                                </ig:TemplateDataField>
                                                                <ig:TemplateDataField Key="iObjects" Width="25px">
                                                                    <HeaderTemplate>
                                                                        <img src="../Images/Icon_Attach.gif" alt="Attachments" />
                                                                    </HeaderTemplate>
                                                                    <ItemTemplate>
                                                                        <asp:Image ID="imgObjects" runat="server" OnClientClick="DeleteRow(); return false;"
                                                                            ImageUrl="../Images/Icon_Attach.gif" CssClass="center_align" />
                                                                    </ItemTemplate>
                                                                </ig:TemplateDataField>
                                                                <ig:TemplateDataField Key="iReports" Width="50px">
                                                                    <ItemTemplate>
                                                                        <asp:Image ID="imgReports" runat="server" ImageUrl="../Images/Icon_Reports.gif" />
                                                                    </ItemTemplate>
                                                                    <HeaderTemplate>
                                                                        <asp:Label ID="lblReport" runat="server" Text="Report"></asp:Label>
                                                                    </HeaderTemplate>
                                                                </ig:TemplateDataField>
                                                            </Columns>
                                                            <ClientEvents MouseDown="SampleGridView_CellSelect" Initialize="SampleGridView_Initialize" />
                                                            <GroupingSettings EnableColumnGrouping="True" />
                                                            <Behaviors>
                                                                <ig:Selection CellClickAction="Row" RowSelectType="Multiple">
                                                                    <SelectionClientEvents RowSelectionChanged="SampleGridView_RowSelection" />
                                                                </ig:Selection>
                                                                <ig:Activation Enabled="true" />
                                                                <ig:Filtering Alignment="Top" Visibility="Visible" Enabled="true" AnimationEnabled="true" />
                                                                <ig:Sorting />
                                                            </Behaviors>
                                                        </ig:WebHierarchicalDataGrid>
                                                        <asp:Button ID="btnHistory" runat="server" Text="Button" Style="visibility: hidden"
                                                            OnClick="btnHistory_Click" />
                                                        <asp:HiddenField ID="HiddenSampNo" runat="server" />
                                                        <asp:HiddenField ID="HiddenField1" runat="server" />
                                                        <asp:HiddenField ID="HiddenField2" runat="server" />
                                                        <asp:HiddenField ID="hdnGroupedColumns" runat="server" />
                                                        <asp:ImageButton ID="btnAsyncPostBackTrigger" runat="server" Style="cursor: pointer; visibility: collapse; width: 0px"
                                                            OnClick="btnAsyncPostBackTrigger_Click" />
                                                    </Template>
                                                </ig:SplitterPane>
                                                <ig:SplitterPane runat="server" Size="50%" MinSize="8%" ScrollBars="Auto" FrameScrolling="False">
                                                    <Template>
                                                        <ig:WebDataGrid ID="ResultGridView" runat="server" Height="100%" Width="100%"
                                                            EnableDataViewState="False" EnableAjax="False" AutoGenerateColumns="False"
                                                            DataKeyFields="AnlCode,Analyte" StyleSetName="Default" AltItemCssClass="RowAlternateStyleDefault"
                                                            HeaderCaptionCssClass="HeaderStyleDefault Border_Left" ItemCssClass="RowStyleDefault"
                                                            Style="margin-top: 2px;" OnInitializeRow="ResultGridView_InitializeRow">
                                                            <Columns>
                                                                <ig:TemplateDataField Key="iComments" Width="25px">
                                                                    <ItemTemplate>
                                                                        <asp:Image ID="imgResComment" runat="server" ImageUrl="../Images/white_box.gif" />
                                                                    </ItemTemplate>
                                                                    <HeaderTemplate>
                                                                        <img src='../Images/white_box.gif' alt="Comments" />
                                                                    </HeaderTemplate>
                                                                </ig:TemplateDataField>
                                                                <ig:TemplateDataField Key="iSpecInfo" Width="25px">
                                                                    <HeaderTemplate>
                                                                        <img src="../Images/icon_i.gif" alt="Info" />
                                                                    </HeaderTemplate>
                                                                    <ItemTemplate>
                                                                        <asp:Image ID="imgResSpecInfo" runat="server" ImageUrl="../Images/icon_i.gif" />
                                                                    </ItemTemplate>
                                                                </ig:TemplateDataField>
                                                                <ig:TemplateDataField Key="iObjects" Width="25px">
                                                                    <HeaderTemplate>
                                                                        <img src="../Images/Icon_Attach.gif" alt="Attachments" />
                                                                    </HeaderTemplate>
                                                                    <ItemTemplate>
                                                                        <asp:Image ID="imgResObjects" runat="server" ImageUrl="../Images/Icon_Attach.gif" />
                                                                    </ItemTemplate>
                                                                </ig:TemplateDataField>
                                                                <ig:TemplateDataField Key="iHistory" Width="25px">
                                                                    <HeaderTemplate>
                                                                        <img src="../Images/Chart.png" alt="History" />
                                                                    </HeaderTemplate>
                                                                    <ItemTemplate>
                                                                        <asp:Image ID="imgResHistory" runat="server" ImageUrl="../Images/Chart.png" />
                                                                    </ItemTemplate>
                                                                </ig:TemplateDataField>
                                                                <ig:BoundDataField DataFieldName="AnlCode" Key="AnlCode">
                                                                    <Header Text="AnlCode" />
                                                                </ig:BoundDataField>
                                                                <ig:BoundDataField DataFieldName="Analyte" Key="Analyte">
                                                                    <Header Text="Analyte" />
                                                                </ig:BoundDataField>
                                                                <ig:BoundDataField DataFieldName="Result" Key="Result">
                                                                    <Header Text="Result" />
                                                                </ig:BoundDataField>
                                                                <ig:BoundDataField DataFieldName="Unit" Key="Unit">
                                                                    <Header Text="Unit" />
                                                                </ig:BoundDataField>
                                                                <ig:BoundDataField DataFieldName="ViolType" Key="ViolType" Hidden="true">
                                                                    <Header Text="VioType" />
                                                                </ig:BoundDataField>
                                                                <ig:BoundDataField DataFieldName="ViolValue" Key="ViolValue" Hidden="true">
                                                                    <Header Text="VioValue" />
                                                                </ig:BoundDataField>
                                                                <ig:BoundDataField DataFieldName="Comments" Key="Comments" Hidden="true" HtmlEncode="true">
                                                                    <Header Text="Comments" />
                                                                </ig:BoundDataField>
                                                                <ig:BoundDataField DataFieldName="SpecInfo" Key="SpecInfo" Hidden="true" HtmlEncode="true">
                                                                    <Header Text="SpecInfo" />
                                                                </ig:BoundDataField>
                                                                <ig:BoundDataField DataFieldName="Objects" Key="Objects" Hidden="true" HtmlEncode="true">
                                                                    <Header Text="Objects" />
                                                                </ig:BoundDataField>
                                                            </Columns>
                                                            <Behaviors>
                                                                <ig:Selection>
                                                                    <SelectionClientEvents CellSelectionChanged="ResultGridView_MouseDown" />
                                                                </ig:Selection>
                                                            </Behaviors>
                                                        </ig:WebDataGrid>
                                                        <asp:Label ID="lblSampleStatus" runat="server" Font-Names="Arial" Font-Size="Medium"
                                                            Visible="false"></asp:Label>
                                                        <asp:Button ID="btnTemp" runat="server" Text="Button" Style="visibility: hidden;
                                                            height: 0px;" OnClick="btnTemp_Click" />
                                                    </Template>
                                                </ig:SplitterPane>
                                            </Panes>
                                            <AutoPostBackFlags SplitterBarPositionChanged="On" />
                                            <ClientEvents SplitterBarPositionChanged="DoResize" />
                                        </ig:WebSplitter>
                                    </Template>
                                </ig:SplitterPane>
                            </Panes>
                        </ig:WebSplitter>
                    </td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
