/*
 * Static class exposing a RegisterAuth step whose body performs no action when called.
 */
using JALNORIO.Models;


namespace JALNORIO.App_Start
{
    public static class AuthConfig
    {
        public static void RegisterAuth()
        {
            
        }
    }
}
