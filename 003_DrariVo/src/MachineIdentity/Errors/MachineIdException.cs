/*
 * Exception type for this library, derived from ApplicationException and adding no members of its
 * own.
 */
using System;
namespace MachineIdentity.Errors
{
    public class MachineIdException:ApplicationException
    {
    }
}
