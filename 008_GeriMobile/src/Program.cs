using System;
using System.Windows.Forms;

namespace GeriMobile
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new GeriMobile());
		}
	}
}
