// Starts one fake fiscal register on 127.0.0.1 for trying ECRHost by hand:
//   mono FiscalRegisters.exe customdll|micrelec|epson PORT [USER PASSWORD]
// and prints every command it receives until Enter is pressed (or the process is ended).
using System;
using System.Threading;

namespace FiscalRegisters
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("uso: FiscalRegisters customdll|micrelec|epson PORTA [UTENTE PASSWORD]");
                return 1;
            }
            RegisterBase register;
            switch (args[0].ToLowerInvariant())
            {
                case "customdll": register = new CustomDLLRegister(); break;
                case "micrelec": register = new MicrelecRegister(); break;
                case "epson": register = new EpsonFpMateRegister(args.Length > 2 ? args[2] : "epson", args.Length > 3 ? args[3] : "epson"); break;
                default: Console.WriteLine("tipo sconosciuto: " + args[0]); return 1;
            }
            register.Start(int.Parse(args[1]));
            Console.WriteLine(args[0] + " in ascolto su 127.0.0.1:" + register.Port);
            if (Console.In.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
            register.Stop();
            return 0;
        }
    }
}
