/*
 * Adds a username and password to an environment used by the dealing REST services.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Environments
{
    public interface IDealingRestAuthenticationEnvironment : IDealingRestEnvironment
    {
        string Username { get; }
        string Password { get; }
    }
}
