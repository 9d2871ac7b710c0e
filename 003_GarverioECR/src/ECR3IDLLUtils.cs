using System.Collections.Generic;

namespace Garverio.ECR
{
    public static class ECR3IDLLUtils
    { 
        /// <summary>
        /// List of Commands expecting a response
        /// </summary>
        static List<string> Commands = new List<string> { "89F", "13F"};
        
        /// <summary>
        /// Check if a response is required by command
        /// </summary>
        /// <param name="cmd">Command to Check</param>
        /// <returns>True if a Response is Expected, False otherwise</returns>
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
