// Stand-in (stubs/Infragistics.Web): the framework interfaces 063 implements and calls, with the
// members its implementers and callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// An object kept in an ObjectCollection.
    /// </summary>
    public interface ICollectionObject
    {
        void SetDirty();
        void OnAddedToCollection(ObjectCollection owner);
        void OnRemovedFromCollection(ObjectCollection owner);
        string GetObjectType();
        int Index { get; }
    }

    /// <summary>
    /// An object whose state travels to the browser and back in the control's client state field.
    /// </summary>
    public interface IClientState
    {
        void LoadClientState(object[] state);
        void LoadTransationList(bool defer);
        void LoadClientProperties(object[] values);
        void LoadPositionalProperty(int index, object value);
        void LoadPositionalProperties(object[] values);
        void LoadOccasionalProperty(string propName, object value);
        void LoadOccasionalProperties(Dictionary<string, object> props);
        void WriteClientState(StringBuilder builder);
        void SaveClientObjects(ArrayList propertyObjectList);
        void SaveClientCollections(ArrayList collectionList);
        int LoadClientObjects(object[] objects);
        void LoadClientCollections(object[] collections);
    }

    /// <summary>
    /// A control that hands its work to a RunBot.
    /// </summary>
    public interface IControlMain
    {
        RunBot RunBot { get; }
        Control TemplateContainerControl { get; }
        bool IsTemplateContainerControlCreated { get; }
    }

}

namespace Infragistics.Web.UI.Framework.AppStyling
{
    /// <summary>
    /// What the StyleBot asks of the object that describes a control's styles.
    /// </summary>
    public interface IProvideAppStyling
    {
        AppStyleInfo AppStyleInfo { get; }
        string StylePrefix { get; }
        string StyleSetName { get; }
        string StyleSetPath { get; }
        string StyleSheetFileName { get; }
        string ImageDirectory { get; }
        string ParsedStyles { get; set; }
        Page Page { get; }
    }

    public enum StyleInfoNames
    {
        Shared,
        Count
    }
}

namespace Infragistics.Web.UI
{
    /// <summary>
    /// An object with an address within its control ("1.2": the third child of the second item).
    /// </summary>
    public interface IObjectBase
    {
        string FullAddress { get; }
    }

    public interface IUIObject : ITemplatedObject
    {
    }

    /// <summary>
    /// An object that can hold an instantiated template.
    /// </summary>
    public interface ITemplatedObject
    {
        TemplateContainer TemplateContainer { get; }
        bool HasTemplate { get; }
    }

    /// <summary>
    /// A control whose style sheet link is not created automatically.
    /// </summary>
    public interface IAppStylingPriority
    {
    }

    /// <summary>
    /// A control that renders the ig styles.
    /// </summary>
    public interface IIgStyling
    {
    }

    /// <summary>
    /// A control that can render its items on the client.
    /// </summary>
    public interface ISupportClientRendering
    {
    }
}

namespace Infragistics.Web.UI.Framework.Persistence
{
    /// <summary>
    /// An object that saves and loads its settings as ControlData.
    /// </summary>
    public interface ISupportPersistence
    {
        ControlData SaveSettings();
        void LoadSettings(ControlData data);
    }
}
