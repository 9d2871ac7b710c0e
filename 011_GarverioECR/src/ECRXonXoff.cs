/*
 * Declares byte values for the register's control protocol and a register class whose only state
 * is an IP address, set in the constructor and through Ip.
 */
using System.IO.Ports;





namespace Garverio.ECR
{
    /// <summary>
    /// ECR_IN_PC and ECR_OUT_PC share the value of CTRL_CODE.ESC, and ECR_OUT_PRINTER shares that
    /// of CTRL_CODE.FS, so casts between these enums keep the byte.
    /// </summary>
    public enum ECR_INPUT
    {
        ECR_IN_PC = 0x1B // 27
    }

    public enum ECR_OUTPUT
    {
        ECR_OUT_PC = 0x1B, // 27
        ECR_OUT_PRINTER = 0x1C // 28
    }

    /// <summary>
    /// Named ASCII control characters from 0x00 through 0x1F in order, one per value, so ToString
    /// on (CTRL_CODE)b names any byte below 32.
    /// </summary>
    public enum CTRL_CODE
    {
        NUL = 0x00, // 00
        SOH = 0x01,
        STX = 0x02,
        ETX = 0x03,
        EOF = 0x04,
        ENQ = 0x05,
        ACK = 0x06,
        BEL = 0x07, // 07
        BS = 0x08, // 08
        HT = 0x09, // 09
        LF = 0x0A, // 10
        VT = 0x0B, // 11
        FF = 0x0C, // 12
        CR = 0x0D, // 13
        SO = 0x0E, // 14
        SI = 0x0F, // 15
        DLE = 0x10, // 16
        DC1 = 0x11, // 17 Pubblicità on
        DC2 = 0x12,
        DC3 = 0x13, // 19 Pubblicità off
        DC4 = 0x14, // 20
        NAK = 0x15, // 21
        SYN = 0x16, // 22
        ETB = 0x17,
        CAN = 0x18, // 24
        EM = 0x19,
        SS = 0x1A, // 26 Clear display message
        ESC = 0x1B, // 27
        FS = 0x1C, // 28
        GS = 0x1D, // 29
        RS = 0x1E, // 30
        US = 0x1F // 31
    }

    /// <summary>
    /// Each member takes its number from CTRL_CODE, so EOT is 3, CR is 13 and APC is 24.
    /// </summary>
    public enum StxLength
    {
        EOT = (int)CTRL_CODE.ETX,
        CR = (int)CTRL_CODE.CR,
        APC = (int)CTRL_CODE.CAN
    };
	
    public class ECRXonXoff : ECRCore 
    {	
        private string _ip;

        public ECRXonXoff(string ip)
        {
            _ip = ip;
            this.initErrorsList();
        }

        public string Ip
        {
            get
            {
                return _ip;
            }
            set
            {
                _ip = value;
            }
        }

        private void initErrorsList()
        {

        }

        private void CheckECRException(ECR3IDLLError errCode)
        {
        }

        public void Open()
        {
            
        }

        public void Close()
        {
        }

        public void Send(string command)
        {
            
        }
	}
	
}
