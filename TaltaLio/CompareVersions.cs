using System;

namespace TaltaLio
{
    public class CompareVersions
    {
        // Sammenligner samme versjoner på klienten og servern, returnerer boolesk verdi hvis frigivelsen av nye versjonen er høyere enn den eksisterende
        public Boolean compareVersion(Version curVersion, Version newVersion)
        {
            Boolean updateTrue = false;
            // Only a strictly lower current version gives true. Equal versions and a null
            // newVersion give false, and a null curVersion throws.
            if (curVersion.CompareTo(newVersion) < 0)
            {
                updateTrue = true;
            }

            return updateTrue;
        }
    }
}
