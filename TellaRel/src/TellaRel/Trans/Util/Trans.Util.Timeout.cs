/*
 * Signature for timeout callbacks, which receive the caller-supplied state object.
 */
namespace TellaRel.Trans.Util
{
    public delegate void TimeoutCaller(object userdata);
}
