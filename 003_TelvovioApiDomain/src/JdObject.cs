using System;

namespace Telvovio.Api
{
    /// <summary>
    /// Base of every JD domain object and response.
    /// </summary>
    [Serializable]
    public abstract class JdObject
    {
    }
}
