// Stand-in for a Micrelec fiscal register reached by Garverio.ECR.ECRMicrelec over a raw TCP socket.
// A command is "code/field/.../"; each one is answered with "code/err/" where err is the
// ECRMicrelecError value: 0 done, 1 invalid command, 4 invalid department (sale line 7, 1..9).
using System;
using System.Net.Sockets;
using System.Text;

namespace FiscalRegisters
{
    public class MicrelecRegister : RegisterBase
    {
        protected override void Serve(NetworkStream stream)
        {
            byte[] buffer = new byte[1024];
            int n;
            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                string command = Encoding.ASCII.GetString(buffer, 0, n);
                Record(command);
                string[] fields = command.Split('/');
                int code, dept;
                int err = 0;
                if (fields.Length < 2 || !int.TryParse(fields[0], out code))
                    err = 1;
                else if (code == 7 && (!int.TryParse(fields[1], out dept) || dept < 1 || dept > 9))
                    err = 4;
                byte[] reply = Encoding.ASCII.GetBytes(fields[0] + "/" + err + "/");
                stream.Write(reply, 0, reply.Length);
            }
        }
    }
}
