/*
 * Fixed settings for the 2016 Geotechnical Module: registry key paths, product key strings, an
 * integer and an install folder. All are compile-time constants except the folder, which is built
 * under Program Files when the type is initialised.
 */
using System;
using System.IO;

namespace Cydaria.HoleBASESI_CAD.View.AutodeskLicensing
{
	public static class GeotechnicalModule2016
	{
		// Registry keys
		public const string ACAD_REG_ROOT = "Software\\Autodesk\\AutoCAD\\R20.1\\ACAD-F000";

		public const string APP_REG_ROOT = "Software\\Autodesk\\Autodesk_Geotechnical_Module\\2016";

		public const string ACAD_PRODUCT_KEY = "973H1";
		public const string ADLM_PRODUCT_KEY = "2016.0.0.F";

		// License location
		public static readonly string ACAD_LICENSE_LOCATION = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
			"Autodesk","Autodesk Geotechnical Module 2016");

		public const int CASCADE_LICENSE = 0;
	}
}
