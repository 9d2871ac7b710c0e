/*
 * Holds the default buffer size of 1024 that ECR3IDLL uses for its receive and version buffers.
 */
namespace Garverio.ECR
{
    public static class Constants
    {
        public static int DEF_BUFFER_SIZE = 1024;
    }
}
