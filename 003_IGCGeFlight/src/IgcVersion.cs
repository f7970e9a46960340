/*
 * Static version strings. version and build fill the placeholders in HelpForm's label.
 */
using System;

namespace IGCGeFlight
{
	public class IgcVersion
	{
		public IgcVersion()
		{
		}
		public static readonly String version="V1.1";
		public static readonly String build="30.12.2012";
		public static readonly String vscript="V11301212";
	}
}
