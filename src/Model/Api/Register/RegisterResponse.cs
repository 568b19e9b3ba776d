namespace Lorvalor.Client.Setup.Model.Api.Register
{
    using Lorvalor.Client.Setup.Model.Api.Verify;

    /// <summary>
    /// Response from register device!
    /// </summary>
    internal class RegisterResponse : VerifyResponse
    {
    }
}
