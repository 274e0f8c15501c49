/*
 * Defines the WCF contract for managing sample login templates (load, save, rename, delete, list,
 * ownership) and for logging samples in. It also supplies the lookup data that login needs, such
 * as pick lists, location codes, analysis codes and configuration. Most operations exchange plain
 * strings whose content format is set by the implementation. Every operation declares
 * LWServiceFaultException as its typed fault detail, and the known-type attributes let that detail
 * and LWUser serialize.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using PRILETOR.LWServiceDataContracts;
using System.Xml.Linq;

namespace LWSampleServiceContracts
{
    /// <summary>
    /// Interface exposing various methods for LW Sample Services
    /// </summary>
    [ServiceContract(Namespace = "http://priletor.com")]
    [ServiceKnownType(typeof(LWSampleServiceContracts.LWServiceFaultException))]
    [ServiceKnownType(typeof(PRILETOR.LWServiceDataContracts.LWUser))]
    public interface ILWSampleService
    {
        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        string LoadTemplateData(string templateName);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        string LoadPGMATemplateData(string templateName);

        /// <summary>
        /// Marked obsolete, so callers compile with a warning; SaveTemplateWithOwner takes the same
        /// template and name plus an owner.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        [Obsolete("This method has been obsoleted")]
        bool SaveTemplate(string template, string templateName);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        bool SaveTemplateWithOwner(string template, string templateName, string ownerName);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        bool SavePGMAConfigTemplate(string template, string templateName);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        bool DeleteTemplate(string templateName);

        /// <summary>
        /// Obsolete; GetTemplatesByOwnership and GetPGMAConfigTemplates are the listing operations
        /// left unmarked.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        [Obsolete("This method has been obsoleted")]
        IList<string> GetTemplates();

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        IList<string> GetPGMAConfigTemplates();

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        string GetPickListData(string query);

        /// <summary>
        /// Sets explicit Action and ReplyAction strings, so the SOAP action on the wire is
        /// LoadSampleDefaultDataForLogin. WCF would otherwise derive the action from the contract
        /// namespace and this method's name, and clients must use this one to reach it.
        /// </summary>
        [OperationContract(Action = "LoadSampleDefaultDataForLogin", ReplyAction = "LoadSampleDefaultDataForLogin")]
        [FaultContract(typeof(LWServiceFaultException))]
        string GetDefaultDataForLogin(string locationCode);

        /// <summary>
        /// Takes an array of sample numbers and returns a single string, so results for all
        /// requested samples come back together.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        string GetSampleInfo(string[] sampleNo);

        /// <summary>
        /// Takes one string of sample details and returns an array of strings; the contract itself
        /// doesn't fix how entries map to samples.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        string[] LoginSample(string sampleDetails);

        /// <summary>
        /// Void but not one-way, because OperationContract defaults IsOneWay to false, so the
        /// caller still waits for the reply and receives any fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        void SetLoginDetails(LWUser loginDetails);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        string GetLastAccessedSampleTemplate();

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        string GetLocationCodeList();

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        string GetPickupListXML(string query);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        string[] GetAnalysisCodes(string locationCode);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        string GetSampleLoginStatus(string[] sampleNos, string templateName);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        bool SaveLastUsedSampleTemplate(string templateName);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        int GetNoOfMaxSamplesForLogin();

        /// <summary>
        /// Returns an XElement rather than a string, which the data contract serializer writes as
        /// raw XML.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        XElement GetLoginDateTimeConfigurationDetails();

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        bool RenameTemplateName(string existingTemplateName, string renameTemplateName);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        bool SaveSampleLoginUserContext(string context);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        string GetSampleLoginUserContext();

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        IList<string> GetOwnerList();

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        string GetTemplateOwner(string templateName);

        /// <summary>
        /// Filters by an integer user number, while GetTemplateOwner and GetOwnerList work with
        /// string values.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        IList<string> GetTemplatesByOwnership(int userNumber);
    }
}
