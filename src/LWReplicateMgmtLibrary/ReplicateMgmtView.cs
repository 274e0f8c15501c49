using System.Windows;

namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// The replicate management dialog in its plainest form: a window whose DataContext is the
    /// ReplicateMgmtViewModel, holding the replicate grid. It closes when the view model raises
    /// CloseReplicatMgmtForm: after OK with the dialog result true and the replicate XML the view
    /// model generates, after Cancel with false.
    /// </summary>
    public class ReplicateMgmtView : Window
    {
        public ReplicateMgmtView()
        {
            Title = "Replicate Management";
            Content = new CustomXamDataGrid();
            DataContextChanged += (sender, e) =>
            {
                ReplicateMgmtViewModel viewModel = e.NewValue as ReplicateMgmtViewModel;
                if (viewModel != null)
                {
                    ((CustomXamDataGrid)Content).DataSource = viewModel.TheReplicateInformation.TheReplicates.TheReplicates;
                    viewModel.CloseReplicatMgmtForm += CloseReplicateMgmtForm;
                }
            };
        }

        /// <summary>
        /// The replicate XML of the last OK; empty after Cancel.
        /// </summary>
        public string ReplicateXMLString { get; private set; }

        private void CloseReplicateMgmtForm(object sender, RoutedEventArgs e)
        {
            bool isOkButtonClicked = ((ReplicateMgmtFormEventArgs)e).IsOkButtonClicked;
            ReplicateXMLString = isOkButtonClicked ? ((ReplicateMgmtViewModel)DataContext).GenerateXmlFromObject() : string.Empty;
            DialogResult = isOkButtonClicked;
        }
    }
}
