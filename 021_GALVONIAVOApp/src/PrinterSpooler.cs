/*
 * Puts print requests for belt printers into a queue and runs them one at a time. DoPrintout
 * enqueues a PrintData and calls DoNextPrintout. When no job is running, DoNextPrintout dequeues
 * the next item and runs PrintOnBeltPrinter through that device's BeginInvoke. PrintOnBeltPrinter
 * builds a job either from free text or from the clerk, orders and total of a bon, then sends it.
 * The job's Completed event reaches job_Completed, which closes the job, ends the invoke, clears
 * the in-progress handle and starts the next item. _printQueue is also the lock that guards the
 * in-progress handle.
 */
using System;
using System.Collections.Generic;

using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Bluetooth;
using GALVONIA.POS.BusinessLayer;

namespace GALVONIA.VO.App {
    /// <summary>
    /// This class is responsible for handling any request for printing something on the beltprinter
    /// </summary>
       public class PrinterSpooler {
        /// <summary>
        /// Matches PrintOnBeltPrinter's signature so it can be handed to the device's BeginInvoke.
        /// </summary>
        private delegate void printerHandlerDeleagate(PrintData data);
        /// <summary>
        /// One print request: the device that runs the job, the printer, and either free text or
        /// the clerk and bon to print as a bill.
        /// </summary>
        public class PrintData {
            public IHermesDevice Device;
            public IBeltPrinter Printer;
            public IClerk Clerk;
            public IBon Bon;
            public IList<IBonPayment> Payments;
            public string text;

            /// <summary>
            /// text defaults to "", and an empty text makes PrintOnBeltPrinter print the bill
            /// layout.
            /// </summary>
            public PrintData(IHermesDevice device, IBeltPrinter printer, IClerk clerk, IBon bon, IList<IBonPayment> payments, string text = "") {
                Device     = device;
                Printer    = printer;
                Clerk      = clerk;
                Bon        = bon;
                Payments   = payments;
                this.text  = text;
            }
        }

        /// <summary>
        /// FIFO of pending jobs, locked on itself by every method that reads or writes it.
        /// </summary>
        Queue<PrintData> _printQueue = new Queue<PrintData>();

        /// <summary>
        /// Non-null from BeginInvoke until job_Completed clears it, so only one job runs at a time.
        /// </summary>
        IAsyncResult _printJobInProgress = null;
        /// <summary>
        /// Kept so job_Completed can call EndInvoke on the same device that started the job.
        /// </summary>
        IHermesDevice _currentJobDevice = null;

        /// <summary>
        /// Method for adding a printjob to this spooler
        /// </summary>
        /// <param name="data">The data representing the printjob</param>
        public void DoPrintout(PrintData data) {
            lock(_printQueue) {
                _printQueue.Enqueue(data);
            }
            // Starts the job at once if the printer is idle; otherwise it waits until
            // job_Completed calls this again.
            DoNextPrintout();
        }


        /// <summary>
        /// Handler for doing the next printout in queue (if any)
        /// </summary>
        private void DoNextPrintout() {
            lock (_printQueue) {
            // The idle check and the dequeue share one lock, so two callers cannot both start a
            // job. The inner lock re-enters the same monitor on the same thread.
            if (_printJobInProgress == null) {
                PrintData dataToPrint = null;
                lock (_printQueue) {
                    if (_printQueue.Count > 0) {
                        dataToPrint = _printQueue.Dequeue();
                    }
                }
                // With an empty queue the handle stays null, so the next DoPrintout starts right
                // away.
                if (dataToPrint != null)
                    _printJobInProgress = dataToPrint.Device.BeginInvoke(new printerHandlerDeleagate(PrintOnBeltPrinter), new object[] { dataToPrint });
            }
            }
        }

        /// <summary>
        /// Pads with targetLength spaces and keeps the last targetLength characters. For example,
        /// "3" with width 2 gives "  3", and Substring(1) yields " 3".
        /// </summary>
        private string RightAlign(string source, int targetLength) {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(targetLength);
            for (int i = 0; i < targetLength; i++)
                builder.Append(' ');

           builder.Append(source);

            string    str       = builder.ToString();
            int       newLength = str.Length - targetLength;

            // A source at least as wide as the target comes back unchanged, not cut. Quantity
            // "123" at width 2 stays "123".
            if (newLength < 0 || source.Length >= targetLength)
                return source;
            else
                return str.Substring(newLength);
        }

        private void PrintOnBeltPrinter(PrintData pData) {
            _currentJobDevice = pData.Device;
            IBeltPrinterJob job = pData.Printer.CreateBeltPrinterJob();
            // Use this when you want to print a 80mm MPT-II (BeltPrinter80) printer:
            job.Commands.SetTabs(new byte[]{5,26});
            // Font settings are added before any text so they apply to every line of the job.
            job.Commands.SelectFont(0,0, BeltPrinterFontSize.FourTimesEnlarged, BeltPrinterFontSize.FourTimesEnlarged, BeltPrinterFontType.B, BeltPrinterFontRotation.Rotation0, 0);
            // Splits on '\n' and then on '\r'. So "A\r\nB" prints "A", an empty line, then "B",
            // each ended by '\r'.
            if (pData.text != "") {
                string[] lines = pData.text.Split(new char[]{'\n'});
                foreach (string line in lines) {
                    string[] lines2 = line.Split(new char[]{'\r'});
                    foreach (string line2 in lines2) {
                        job.Commands.PrintText(line2 + "\r");
                    }
                }
            } else {
                job.Commands.PrintText("BILL FROM: " + pData.Clerk.Name + "\r");
                IBon bon = pData.Bon;
                job.Commands.PrintText("TABLE:     " + bon.Account.ToString() + "\r");
                job.Commands.PrintText("BON:       " + bon.ToString() + "\r");
                job.Commands.PrintText("DATE:      " + DateTime.Now.ToString() + "\r");
                job.Commands.PrintText("----------------------------------------\r");
                // Each line is the quantity at width 2, "x", a tab, the item name, a tab, and the
                // price at width 6 plus " EUR". With 3 items at 4.5 and a dot culture this reads "
                // 3x", name, "  4.50 EUR". The tabs fall at the stops set above.
                foreach (IOrder order in bon.Orders) {
                    string s1 = RightAlign(order.Quantity.ToString(), 2);
                    string s2 = RightAlign(order.Actions.GetPrice().Data.ToString("N2"),6) + " EUR";
                    job.Commands.PrintText(s1 + "x\t" + order.Item.Name + "\t" + s2 + "\r");
                }
                job.Commands.PrintText("----------------------------------------\r");
                string total = RightAlign(bon.Actions.GetPrice().Data.ToString("N2"),6) + " EUR";
                job.Commands.PrintText("\tSum\t\t" + total + "\r");
            }
            // Feeds paper after the content, then sends the job. Completed is hooked on the job so
            // the spooler learns when it ends.
            job.Commands.PaperFeed(100);
            job.Commands.PrintOutJob();
            job.Completed += new EventHandler<BeltprinterEventArgs>(job_Completed);
        }

        void job_Completed(object sender, BeltprinterEventArgs e) {
            IBeltPrinterJob beltPrinterJob = (IBeltPrinterJob)sender;
            // Any result other than FurtherJobInPrinterQueue is written to the console as an
            // error. The job is closed and the queue moves on either way.
            if (e.ErrorCode != JobError.FurtherJobInPrinterQueue) {
                Console.WriteLine("ERROR printing on the BeltPrinter: Code=" + e.ErrorCode.ToString());
            }
            beltPrinterJob.Close();
            lock (_printQueue) {
                // Ends the async call on the stored device and marks the spooler idle under the
                // lock, so DoNextPrintout sees the cleared state.
                _currentJobDevice.EndInvoke(_printJobInProgress);
                _printJobInProgress = null;
            }
            DoNextPrintout();
        }
    }

}
