/*
 * Each template adds one control to the container it is given whenever an item is instantiated: a
 * button, a checkbox with no ID, or a drop-down list.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

public class CreateItemTemplateButton : ITemplate
{
    public void InstantiateIn(Control container)
    {
        Button button = new Button();
        // The fixed ID lets code find this button through FindControl on the container.
        button.ID = "Analysis";
        button.Text = "...";
        container.Controls.Add(button);
    }
}

public class CreateItemTemplateCheckBox : ITemplate
{
    public void InstantiateIn(Control container)
    {
        CheckBox checkBox = new CheckBox();
        container.Controls.Add(checkBox);
    }
}

public class CreateItemTemplateDropDown : ITemplate
{
    public void InstantiateIn(Control container)
    {
        DropDownList dropDown = new DropDownList();
        dropDown.ID = "cmbList";
        container.Controls.Add(dropDown);
    }
}
