// Stand-in for the POS front host program: loads a plug-in into the in-memory host seeded with the demo
// restaurant, then takes the host side's actions from the console (the kitchen, the plug-ins menu).
using System;
using System.IO;
using System.Linq;
using Resto.Front.Api.Data.Orders;

namespace RestoFrontHost
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: RestoFrontHost <plug-in.dll> [data directory]");
				return 2;
			}
			var dataDirectory = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "RestoFrontHost");
			var host = new FrontHost(Restaurant.CreateDemo(), dataDirectory);
			using (var pluginHost = new PluginHost(host))
			{
				pluginHost.Log.Echo = true;
				pluginHost.Load(args[0]);
				Console.WriteLine("Waiters: " + string.Join(", ", host.Restaurant.Users.Select(u => u.Name + " PIN " + u.Pin)));
				Console.WriteLine("Commands: orders | cook <order number> | menu | press <caption> | quit");
				string line;
				while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
				{
					var words = line.Trim().Split(new[] { ' ' }, 2);
					try
					{
						switch (words[0])
						{
							case "orders":
								foreach (var order in host.GetOrders(false, true))
								{
									Console.WriteLine("{0} table {1} waiter {2} sum {3} paid {4}", order, string.Join(",", order.Tables.Select(t => t.Number)),
										order.Waiter == null ? "-" : order.Waiter.Name, order.ResultSum, order.ProcessedPaymentsSum);
									foreach (var item in order.Items.OfType<IOrderProductItem>().Where(i => !i.Deleted))
										Console.WriteLine("   {0} [{1}] {2}", item, item.Guest.Name, string.Join(", ", item.AssignedModifiers.Select(m => m.Product.Name)));
								}
								break;
							case "cook":
								host.CompleteCooking(host.FindOrderByNumber(int.Parse(words[1])).Id);
								break;
							case "menu":
								Console.WriteLine(string.Join(Environment.NewLine, host.PluginsMenu));
								break;
							case "press":
								host.PressPluginsMenuButton(words[1]);
								break;
							default:
								Console.WriteLine("?");
								break;
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.Message);
					}
				}
			}
			return 0;
		}
	}
}
