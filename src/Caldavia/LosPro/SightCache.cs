using System.Collections.Generic;

namespace Caldavia.LosPro
{
	public class SightCache
	{
		protected readonly SightConfiguration config;
		private readonly HashSet<ISightTarget> _cachedTargets = new HashSet<ISightTarget>();

		public SightCache(SightConfiguration config)
		{
			this.config = config;
		}

		/// <summary>
		/// Makes the cache entry of a target that has none; a target already cached is left as it is and gives false.
		/// </summary>
		public virtual bool GenerateCache(ISightTarget target)
		{
			return _cachedTargets.Add(target);
		}
	}
}
