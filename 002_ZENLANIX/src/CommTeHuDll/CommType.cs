/*
 * Names the two communication roles, Server and Client.
 */
namespace CommTeHuDll
{
    public enum CommType
    {
        Server,
        Client
    }
}
