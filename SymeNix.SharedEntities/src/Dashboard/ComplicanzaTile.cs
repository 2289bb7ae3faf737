/*
 * Groups a collection of Complicanza records and reduces them to a single TileStatus colour. Stato
 * is recomputed on every read from Complicanze and is excluded by JsonIgnore, so only the
 * collection is serialized.
 */
using SymeNix.Core.BaseClasses;
using SymeNix.SharedEntities.Complicanze;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Linq;

namespace SymeNix.SharedEntities.Dashboard
{
    public class ComplicanzaTile : BaseModel
    {
        public ComplicanzaTile()
        {
            Complicanze = new ObservableCollection<Complicanza>();
        }

        public ObservableCollection<Complicanza> Complicanze { get; set; }

        [JsonIgnore]
        public TileStatus Stato
        {
            get
            {
                // Keeps only records whose IdAna is not 0 and whose IdScheda is not 99.
                // Complicanze must be non-null at this point, or Where throws.
                var recentiComplicanze = Complicanze
                    .Where(x => x.IdAna != 0 && x.IdScheda != 99)
                    .ToList();

                if (recentiComplicanze.Count > 0)
                {
                    int sottoCapillaresenzaComplicanze = recentiComplicanze.Count(i => i.Stato == 0);
                    int sottoCapillareconComplicanze = recentiComplicanze.Count(i => i.Stato == 1);
                    int sottoCapillareignoto = recentiComplicanze.Count(i => i.Stato == -1);

                    if (sottoCapillaresenzaComplicanze == recentiComplicanze.Count)
                    {
                        return TileStatus.LIGHTGREEN;
                    }
                    else if (sottoCapillareignoto == recentiComplicanze.Count)
                    {
                        return TileStatus.SKYBLUE;
                    }
                    else if ((sottoCapillareconComplicanze != 0) || (sottoCapillaresenzaComplicanze != 0) || (sottoCapillareignoto != 0))
                    {
                        return TileStatus.PURPLE;
                    }
                }
                return TileStatus.NODATAGRAY;
            }
        }
    }
}
