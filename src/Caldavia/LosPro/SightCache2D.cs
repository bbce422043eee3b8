/*
 * A subclass of SightCache whose constructor and GenerateCache override both pass straight through
 * to the base class unchanged.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Caldavia.LosPro
{
	public class SightCache2D : SightCache
	{
        public SightCache2D(SightConfiguration config)
            : base(config)
        {
        }

        public override bool GenerateCache(ISightTarget target)
        {
            return base.GenerateCache(target);
        }
	}
}
