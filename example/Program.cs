// Does the host's part, as GeneXus would: reads a PXWorkWith instance and a knowledge base (KB stand-in),
// and prints the WorkWithDevices pattern part that the SDLevels template writes for them.
namespace PuntoExe.Patterns.PXWorkWith.Example
{
	using System;
	using System.Xml;
	using Artech.Architecture.Common.Objects;
	using Artech.Packages.Patterns.Objects;
	using Artech.TemplateEngine;

	public class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: Example.exe instance.xml kb.xml");
				return 2;
			}
			XmlDocument instance = new XmlDocument();
			instance.Load(args[0]);
			XmlDocument kb = new XmlDocument();
			kb.Load(args[1]);

			PatternInstance patternInstance = new PatternInstance(instance, new KBModel(kb));
			Template template = TemplatesClassesFactory.GetTemplateInstance("SDLevels");
			template.SetProperty("wwInstance", new PXWorkWithInstance(patternInstance));
			bool newLinePending = false;
			template.Render(Console.Out, ref newLinePending);
			Console.Out.WriteLine();
			return 0;
		}
	}
}
