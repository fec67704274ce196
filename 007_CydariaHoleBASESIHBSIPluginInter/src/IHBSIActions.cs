using Cydaria.HoleBASESI.HBSIPluginInterface.Documents;
using Cydaria.HoleBASESI.HBSIPluginInterface.Searching;
using System.Xml;

namespace Cydaria.HoleBASESI.HBSIPluginInterface
{
	/// <summary>
	/// The host services a plug-in reaches through HBSIPlugin.Actions.
	/// </summary>
	public interface IHBSIActions
	{
		/// <summary>
		/// Gets the data row representing the parent of the specified <see cref="HBSIDataRow"/>
		/// </summary>
		/// <param name="row">The row to find the parent of</param>
		/// <returns>A <see cref="HBSIDataRow"/> representing the parent of the specified row</returns>
		HBSIDataRow GetParent(HBSIDataRow row);

		/// <summary>
		/// Searches for data starting at the specified <see cref="HBSIDataRow"/>.
		/// </summary>
		/// <param name="row">This is the row where we will start the search.</param>
		/// <param name="searchDefinition"></param>
		/// <returns>An array of data rows representing search results</returns>
		HBSIDataTable Search(HBSIDataRow row, SearchDefinition searchDefinition);

		/// <summary>
		/// Searches for data that matches the specific projections starting at the specified <see cref="HBSIDataRow"/>
		/// This is a more efficient way of retrieving a set of properties.
		/// Instead of having to rely on getting the HBSIDataRow and Looking Up the value from the relevant column
		/// you can simply specify the name of the entity and the property name. This is useful for cases where
		/// you are only retrieving one property because untouched properties are not populated in the returned
		/// HBSIDataTable. So the table returned here may only have one column.
		/// </summary>
		/// <param name="row">This is the row where we will start the search.</param>
		/// <param name="searchDefinition"></param>
		/// <param name="projections">The entities and the property names to be retrieved</param>
		/// <returns>An array of data rows representing search results</returns>
		HBSIDataTable Search(HBSIDataRow row, SearchDefinition searchDefinition, ProjectionSet projections);

		/// <summary>
		/// Searches for data starting at the specified <see cref="HBSIDataRow"/>.
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="searchDefinition"></param>
		/// <returns>An array of data rows representing search results</returns>
		HBSIDataTable Search(HBSIDataTable dataTable, SearchDefinition searchDefinition);
		
		/// <summary>
		/// Searches for data starting with the specified <see cref="HBSIDataTable"/>.
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="searchDefinition"></param>
		/// <param name="projections">The entities and the property names to be retrieved</param>
		/// <returns>An array of data rows representing search results</returns>
		HBSIDataTable Search(HBSIDataTable dataTable, SearchDefinition searchDefinition, ProjectionSet projections);

		/// <summary>
		/// Gets the document type of the specificed document name
		/// </summary>
		/// <param name="name">The name of the document, for example "BHLOGNEWLAYOUT"</param>
		/// <param name="pluginDocType">The type of document</param>
		bool TryGetDocumentType(string name, out HBSIPluginDocumentType pluginDocType);

		/// <summary>
		/// Gets the xml stored in the specified document as an <see cref="XmlDocument"/>
		/// </summary>
		/// <param name="name">The name of the document, for example "BHLOGNEWLAYOUT"</param>
		/// <param name="xmlDoc">The xml stored in the document</param>
		/// <returns>True if the document data could be found, false otherwise</returns>
		bool TryGetDocumentDataAsXML(string name, HBSIPluginDocumentType type, out XmlDocument xmlDoc);

		/// <summary>
		/// Gets the binary data in the specified document as a array of bytes
		/// </summary>
		/// <param name="name">The name of the document, for example "BHLOGNEWLAYOUT"</param>
		/// <param name="type">The <see cref="HBSIPluginDocumentType"/> of the specific document. Use the <see cref="TryGetDocumentType"/> method to get the type.</param>
		/// <param name="data">the binary data stored in the document</param>
		/// <returns>True if the document data could be found, false otherwise</returns>
		bool TryGetDocumentData(string name, HBSIPluginDocumentType type, out byte[] data);

		/// <summary>
		/// Gets the data row representing the project to which the specified data row belongs, will return null if not present
		/// </summary>
		/// <param name="row">The data row to return the project for</param>
		/// <returns>The project data row, or null if not present</returns>
		HBSIDataRow GetProject(HBSIDataRow row);

		/// <summary>
		/// Gets the name of the all possible picklist values as defined in DbCode of the given row
		/// </summary>
		/// <param name="row">The data row to find the entity field definition for</param>
		/// <returns>The Picklist Set name</returns>
		string GetPickListSetName(HBSIDataRow row);

		/// <summary>
		/// Logs the specified error
		/// </summary>
		/// <param name="message">The error message</param>
		/// <param name="ex">The exception object</param>
		void LogError(string message, System.Exception ex);

		/// <summary>
		/// Logs the specified informational message
		/// </summary>
		/// <param name="message">The message</param>
		/// <param name="ex">The exception object</param>
		void LogInfo(string message, System.Exception ex);
	}
}
