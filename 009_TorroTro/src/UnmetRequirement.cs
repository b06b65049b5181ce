/*
 * Names a requirement the update needs and the value it requires.
 */
using System;

namespace TorroTro
{
    public class UnmetRequirement
    {
        public UnmetRequirement(Requirement requirement, string requiredValue)
        {
            // A whitespace-only value throws ArgumentNullException too, not just null.
            if (string.IsNullOrWhiteSpace(requiredValue)) throw new ArgumentNullException(nameof(requiredValue));
            
            Requirement = requirement;
            RequiredValue = requiredValue;
        }

        public Requirement Requirement { get; }

        public string RequiredValue { get; }
    }
}
