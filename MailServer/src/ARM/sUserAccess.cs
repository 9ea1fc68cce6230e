/*
 * Pairs an application with the access level a user has to it.
 */
namespace ARM
{
    public struct sUserAccess
    {
       public AppList appId;
       public AppAccess appAccess;
    }
}
