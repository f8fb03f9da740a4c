namespace PuntoExe.Patterns.PXWorkWith
{
	using System;
	using System.IO;
	using Artech.Packages.Patterns;

	/// <summary>
	/// The PXWorkWith pattern: its definition lives in the plug-in's folder.
	/// </summary>
	public class PXWorkWithPattern
	{
		private static PatternDefinition m_Definition = new PatternDefinition(Path.GetDirectoryName(typeof(PXWorkWithPattern).Assembly.Location));

		private PXWorkWithPattern()
		{
		}

		public static PatternDefinition Definition
		{
			get { return m_Definition; }
		}
	}
}
