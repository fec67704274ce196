/*
 * Helpers for building and validating XML. Two overloads add attributes to a node and skip absent
 * values. A schema set can be searched for a target namespace. A stream can be loaded into an
 * XDocument while it is validated against schemas, with XSDs supplied up front through a preloaded
 * resolver, and validation problems are collected into the result.
 */
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Common.Xml;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Resolvers;
using System.Xml.Schema;

namespace Cydaria.HolebaseSI.Manager.Common.XML
{
	public static class XMLHelpers
	{

		/// <summary>
		/// A false value adds no attribute, so only true is ever written.
		/// </summary>
		public static void AddXmlAttributeToNode(XmlNode node, string name, bool value)
		{
			if (value)
			{
				AddXmlAttributeToNode(node, name, "true");
			}
		}

		/// <summary>
		/// A null value adds nothing, but an empty string still adds the attribute.
		/// </summary>
		public static void AddXmlAttributeToNode(XmlNode node, string name, string value)
		{
			if (value != null)
			{
				XmlAttribute attribute = node.OwnerDocument.CreateAttribute(name);
				attribute.Value = value;
				node.Attributes.Append(attribute);
			}
		}

		/// <summary>
		/// The namespace comparison ignores case. A schema with no target namespace matches only a
		/// null argument.
		/// </summary>
		public static bool ContainsNamespace(this XmlSchemaSet xmlSchemaSet, string @namespace)
		{
			var result = false;
			foreach (XmlSchema xmlSchema in xmlSchemaSet.Schemas())
			{
				if (string.Equals(xmlSchema.TargetNamespace, @namespace, StringComparison.OrdinalIgnoreCase))
				{
					result = true;
					break;
				}
			}
			return result;
		}

		public static XmlValidationResult LoadAsXmlAndValidate(this Stream xml, params PreloadedXmlSchema[] preloadedXmlSchemas)
		{
			var schemaValidationFlags = XmlSchemaValidationFlags.ProcessInlineSchema
									  | XmlSchemaValidationFlags.ProcessSchemaLocation
									  | XmlSchemaValidationFlags.ReportValidationWarnings
									  | XmlSchemaValidationFlags.AllowXmlAttributes;

			// Each preloaded XSD is registered under its alias, so schema locations named in the
			// document resolve to the supplied text.
			var preloadedResolver = new XmlPreloadedResolver();

			foreach (var preloadedXmlSchema in preloadedXmlSchemas)
				preloadedResolver.Add(preloadedXmlSchema.NamesapceAlias, preloadedXmlSchema.Xsd);

			// CloseInput means disposing the reader also closes the caller's stream.
			// ProcessSchemaLocation and the resolver let the document pull in its own schemas.
			var xmlReaderSettings = new XmlReaderSettings
			{
				CloseInput = true,
				ConformanceLevel = ConformanceLevel.Document,
				DtdProcessing = DtdProcessing.Ignore,
				IgnoreComments = true,
				IgnoreProcessingInstructions = false,
				IgnoreWhitespace = true,
				ValidationFlags = schemaValidationFlags,
				ValidationType = ValidationType.Schema,
				XmlResolver = preloadedResolver
			};

			var validationErrors = new ValidationErrors();
			// With a handler attached, schema errors and warnings are collected rather than
			// thrown; malformed XML still throws XmlException from the load.
			xmlReaderSettings.ValidationEventHandler += validationErrors.ValidationEventHandler;

			XmlValidationResult xmlValidationResult;
			using (var xmlReader = XmlReader.Create(xml, xmlReaderSettings))
			{
				// XDocument.Load reads the whole stream, so every validation event has been raised
				// before the result is built.
				xmlValidationResult = new XmlValidationResult(XDocument.Load(xmlReader), xmlReader.Settings.Schemas,
				validationErrors);
			}

			// The handler is detached once loading completes, so the settings object keeps no
			// reference to the error collection.
			xmlReaderSettings.ValidationEventHandler -= validationErrors.ValidationEventHandler;

			return xmlValidationResult;
		}
	}
}
