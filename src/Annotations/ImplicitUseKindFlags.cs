/*
 * Bit flags for kinds of implicit use; Default combines Access, Assign and
 * InstantiatedWithFixedConstructorSignature, so it equals 1|2|4 = 7.
 */
using System;

namespace Lorvalor.Client.Setup.Annotations
{
    [Flags]
    public enum ImplicitUseKindFlags
    {
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        Access = 1,
        Assign = 1 << 1,

        InstantiatedWithFixedConstructorSignature = 1 << 2,
        InstantiatedNoFixedConstructorSignature = 1 << 3
    }
}
