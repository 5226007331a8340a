/*
 * Abstract base whose subclasses supply a character-to-byte lookup table.
 */
using System.Collections.Generic;

namespace PrintingService.Drivers
{
    public abstract class CodePage
    {
        public abstract IReadOnlyDictionary<char, byte> Mapping { get; }
    }
}
