/*
 * Import of projects of the older version. ComponentList names the substances the project
 * database knows; only these are taken over into the substance tables of imported units.
 */
using System.Collections.Generic;
using System.Linq;

namespace TorvoVo
{
    public partial class ImportOldProjectHelper
    {
        public static List<string> ComponentList
        {
            get { return DataProvider.Components.Select(c => c.Name).ToList(); }
        }
    }
}
