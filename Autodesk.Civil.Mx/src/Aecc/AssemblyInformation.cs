namespace Autodesk.Aecc {
	/// <summary>
	/// Groups string constants; being const, each value is copied into every use at compile time,
	/// so a changed value takes effect only after the code using it is recompiled.
	/// </summary>
	internal class AssemblyInformation {
		public const string BuildTag = "";

		public const string Comments = "";
		public const string LegalTrademarks = "";
		public const string CompanyName = "Autodesk, Inc.";
		public const string ProductVersion = "2027.0.0";
		public const string CopyrightNotice = "© Autodesk, Inc. 1998-2026. All rights reserved.";
		public const string ProductName = "Autodesk® Import-Export Extension for GENIO";
		public const string FileVersion = "2027.0.0";
	}
}
