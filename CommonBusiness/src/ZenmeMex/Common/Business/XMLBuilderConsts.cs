using System;

namespace ZenmeMex.Common.Business
{
	// TuningCommon.Module
	// Analyzer.AnalyzerModule

	// The module to define the XML operation object.
	public static class XMLBuilderConsts
	{
		/// <summary>
		/// Same texts as Name, Type and Command in DispatcherConsts. Changing one set leaves the
		/// other as it was.
		/// </summary>
		public const string Name = "Name";
		public const string Type = "Type";
		public const string Command = "Command";
	}
}
