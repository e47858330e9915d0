using System;

namespace DtsDocumentor.Model
{
	/// <summary>
	/// The model of one DTS package, as the report writers read it.
	/// </summary>
	public class DtsPackage
	{
		public DTS.Package2Class package;

		public DtsPackage(DTS.Package2Class package)
		{
			this.package = package;
		}
	}
}
