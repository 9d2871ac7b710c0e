/*
 * Prints order bills on the Bluetooth belt printers of a Hermes device. It falls back to
 * BillOrderSafe when the device is not an ISol, has no Bluetooth, has no belt printer, or an
 * earlier job set hasErrors. Each request is queued. DoNextPrintout starts one job at a time under
 * syncObj: it gets the bill text from BillOrder and hands the printing to the device through
 * BeginInvoke. Job_Completed closes the job, bills through BillOrderSafe if the job failed, clears
 * the in-progress state and starts the next queued request.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Galvonia.Helpers;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Bluetooth;

namespace Resto.Front.Api.Galvonia.BeltPrinter
{
	internal sealed class BeltPrinterHelper
	{
		/// <summary>
		/// PaperLength is passed to BillOrder as the width of the bill text; LeftTab and RightTab
		/// are the printer's tab stops.
		/// </summary>
		private const int PaperLength = 32;
		private const byte LeftTab = 5;
		private const byte RightTab = 28;

		private readonly IHermesDevice device;

		/// <summary>
		/// Non-null while a job runs; it blocks DoNextPrintout from starting a second job until
		/// Job_Completed clears it.
		/// </summary>
		private IAsyncResult printJobInProgress;
		private IOrder currentOrder;
		private ICredentials currentCredentials;

		private bool hasErrors;

		public BeltPrinterHelper(IHermesDevice device)
		{
			this.device = device;
			this.hasErrors = false;
		}

		/// <summary>
		/// Returns null once jobs are queued, otherwise the result of BillOrderSafe. With two belt
		/// printers, the same order is queued twice and printed on each printer in turn.
		/// </summary>
		public string PrintBillOnBeltPrinter(IOrder order)
		{
			var credentials = device.GetLoggedInCredentials();
			var solDevice = device as ISol;
			if (solDevice == null || solDevice.Bluetooth == null || this.hasErrors)
			{
				PluginContext.Log.Info("There is no belt printer.");
				return PluginContext.Operations.BillOrderSafe(order, credentials);
			}

			var beltPrinters = solDevice.Bluetooth.BTServices.Where(s => s.BTServiceType == BTServiceType.BeltPrinter).OfType<IBeltPrinter>().ToList();

			if (beltPrinters.Count == 0)
			{
				return PluginContext.Operations.BillOrderSafe(order, credentials);
			}

			foreach (var beltPrinter in beltPrinters)
			{
				DoPrintout(order, beltPrinter, credentials);
			}

			return null;
		}

		/// <summary>
		/// Shared by all printers of this device, so jobs for different printers also run one after
		/// another.
		/// </summary>
		private readonly ConcurrentQueue<PrintData> printQueue = new ConcurrentQueue<PrintData>();
		private readonly object syncObj = new object();

		private class PrintData
		{
			private readonly ICredentials credentials;
			private readonly IOrder order;
			private readonly IBeltPrinter printer;

			public ICredentials Credentials
			{
				get { return this.credentials; }
			}

			public IOrder Order
			{
				get { return this.order; }
			}

			public IBeltPrinter Printer
			{
				get { return this.printer; }
			}

			public PrintData(IOrder order, IBeltPrinter printer, ICredentials credentials)
			{
				this.credentials = credentials;
				this.order = order;
				this.printer = printer;
			}
		}

		private void DoPrintout(IOrder order, IBeltPrinter printer, ICredentials credentials)
		{
			PluginContext.Log.InfoFormat("Printer for device '{0}', PrintQueue Length {1}.", device.SerialNumber, printQueue.Count);
			printQueue.Enqueue(new PrintData(order, printer, credentials));
			DoNextPrintout();
		}

		private void DoNextPrintout()
		{
			lock (syncObj)
			{
				// Returning here does not drop the new item, because Job_Completed calls
				// DoNextPrintout again after the current job.
				if (printJobInProgress != null)
				{
					return;
				}

				PrintData data;
				if (!printQueue.TryDequeue(out data))
				{
					return;
				}

				currentOrder = data.Order;
				currentCredentials = data.Credentials;
				var text = string.Empty;
				try
				{
					text = PluginContext.Operations.BillOrder(currentOrder, PaperLength, currentCredentials);
				}
				catch (Resto.Front.Api.Exceptions.FrontApiException exception)
				{
					PluginContext.Log.Error("Api Exception On Galvonia", exception);
					GalvoniaMessagesHelper.ShowExceptionMessage(device, exception);
				}

				// When BillOrder threw or returned nothing, this request is skipped and the next
				// one is tried; the nested call takes syncObj again, which a Monitor lock allows
				// on the same thread.
				if (string.IsNullOrEmpty(text))
				{
					DoNextPrintout();
					return;
				}

				var printerJob = data.Printer.CreateBeltPrinterJob();
				// The handler is attached before the job is started, so its completion reaches
				// Job_Completed.
				printerJob.Completed += Job_Completed;
				printJobInProgress = device.BeginInvoke((Action) (() =>
				{
					PrintOnBeltPrinter(printerJob, text);
				}));
			}
		}

		private void PrintOnBeltPrinter(IBeltPrinterJob job, string text)
		{
			PluginContext.Log.InfoFormat("Device '{0}' Print job started.", device.SerialNumber);
			// Set codepage 866 and table metrics for tabs
			job.Commands.SetTabs(new[] {LeftTab, RightTab});
			job.Commands.SelectFont(0, 0, BeltPrinterFontSize.Size16, BeltPrinterFontSize.Size16, BeltPrinterFontRotation.Orientation0, 0);
			job.Commands.SetCodepage(BeltPrinterCodepage.MicrosoftWindows866);

			// Print
			var printLines = text.Split(new[] {'\n'});
			foreach (var line in printLines)
			{
				job.Commands.PrintText(line);
			}
			job.Commands.PaperFeed(80);
			job.Commands.PrintOutJob();
			PluginContext.Log.InfoFormat("Device '{0}' Print job sent.", device.SerialNumber);
		}

		private void Job_Completed(object sender, BeltprinterEventArgs e)
		{
			var job = (IBeltPrinterJob) sender;
			// A null event argument is handled as a successful job.
			if (e != null && e.ErrorCode != BeltPrinterJobResultCode.Success)
			{
				if (currentOrder != null)
				{
					PluginContext.Operations.BillOrderSafe(currentOrder, device.GetLoggedInCredentials());
				}

				// While hasErrors is true, later PrintBillOnBeltPrinter calls skip the belt
				// printers and use BillOrderSafe.
				hasErrors = e.ErrorCode == BeltPrinterJobResultCode.UnknownError ||

				            // Switch Off
				            e.ErrorCode == (BeltPrinterJobResultCode) 65030 ||

				            // Low Battery
				            e.ErrorCode == (BeltPrinterJobResultCode) 65029 ||

				            // High Temperature
				            e.ErrorCode == (BeltPrinterJobResultCode) 65032 ||

				            // Low Temperature
				            e.ErrorCode == (BeltPrinterJobResultCode) 65031 ||

				            // Out of Paper
				            e.ErrorCode == (BeltPrinterJobResultCode) 65040;
				PluginContext.Log.WarnFormat(
					"Error printing on the BeltPrinter: Code={0}. Need to reboot Galvonia device after problem fixed={1}", e.ErrorCode, hasErrors);
			}

			job.Close();

			// The shared job state is cleared under the same lock DoNextPrintout uses, before the
			// next request is started.
			lock (syncObj)
			{
				device?.EndInvoke(printJobInProgress);
				printJobInProgress = null;
				currentOrder = null;
			}
			PluginContext.Log.InfoFormat("Device '{0}' Print job completed", device?.SerialNumber);
			DoNextPrintout();
		}
	}
}
