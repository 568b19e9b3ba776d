/*
 * Bit flags for collection access; UpdatedContent is 2|4 = 6, so it includes
 * ModifyExistingContent.
 */
using System;

namespace Lorvalor.Client.Setup.Annotations
{
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,

        UpdatedContent = ModifyExistingContent | 4,
    }
}
