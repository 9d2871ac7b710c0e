using System;
using System.Windows.Forms;

namespace HotelMobile
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new HotelMobile());
		}
	}
}
