/*
 * A Json.NET contract resolver that limits serialization to a given list of names. It keeps only
 * those properties, from the ones the default resolver produces, whose JSON name appears in that
 * list.
 */
#region Using Directives

using System;
using System.Linq;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

#endregion

namespace SymeNix.SharedEntities.Anagrafica
{
	public class AnagraficaContractResolver : DefaultContractResolver
	{
		#region Members
		
		IList<string> _propertiesToSerialize;

		#endregion

		#region Constructors

		public AnagraficaContractResolver(IList<string> propertiesToSerialize)
		{
			_propertiesToSerialize = propertiesToSerialize;
		}

		#endregion

		#region Methods

		protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
		{
			// Matches on PropertyName, the JSON name after any renaming. Names absent from the
			// list are dropped, so an empty list serializes no properties.
			return base.CreateProperties(type, memberSerialization).Where(p => _propertiesToSerialize.Contains(p.PropertyName)).ToList();
		}

		#endregion
	}
}
