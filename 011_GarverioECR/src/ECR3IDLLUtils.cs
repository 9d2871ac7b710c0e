/*
 * Reports whether a command string ends with "89F" or "13F"; for example, "1234513F" gives true
 * and "13FX" gives false, while a null argument throws.
 */
using System;
using System.Collections.Generic;

namespace Garverio.ECR
{
    public static class ECR3IDLLUtils
    {
        private static List<string> Commands = new List<string>() { "89F", "13F"};
        public static bool isReponseCommand(string cmd)
        {

            for (int i = 0; i < Commands.Count; i++)
            {
                if (cmd.EndsWith(Commands[i]))
                    return true;
            }
            return false;
        }
    }
}
