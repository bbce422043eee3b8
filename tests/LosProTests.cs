/*
 * Tests for the Caldavia.LosPro sight and hearing code: pooled audio pulses from emitters, hearing
 * validators, observer memory, the fixed-size queue, the 2D sight cache and the object pool. Three
 * small test classes take the part of game objects. Target answers range checks from a flag,
 * Poolable counts reset calls, and Raycaster reports every line as blocked by its wall except one
 * ending at a chosen point. Listeners are 2D listener behaviours on objects with a circle
 * collider, placed on the x axis.
 */
using System.Linq;
using Caldavia.LosPro;
using UnityEngine;
using Xunit;

public class LosProTests : SceneTest
{
	class Target : ISightTarget
	{
		public bool inRange;

		public bool IsInRangeOfObserver(IObserver observer)
		{
			return inRange;
		}
	}

	class Poolable : MonoBehaviour, IPoolable
	{
		public int resets;

		public void ResetStateForPool()
		{
			resets++;
		}
	}

	// Every line is blocked by a wall, except those ending at the clear point.
	class Raycaster : ISightRaycaster
	{
		public GameObject wall;
		/// <summary>
		/// No line in these tests ends at this default, so every line is blocked until clear is
		/// moved.
		/// </summary>
		public Vector3 clear = new Vector3(99f, 99f);

		public bool Linecast(Vector3 from, Vector3 to, out Caldavia.LosPro.RaycastHit hit, LayerMask mask)
		{
			hit = new Caldavia.LosPro.RaycastHit { gameObject = wall };
			// Returns true (blocked) unless the line ends within 0.01 of clear; the hit always
			// names the wall.
			return Vector3.Distance(to, clear) > 0.01f;
		}
	}

	ListenerBehaviour2D Listener(float x)
	{
		// The collider is created with the object, so it already exists when the listener
		// component is added.
		var listener = new GameObject("Listener", typeof(CircleCollider2D)).AddComponent<ListenerBehaviour2D>();
		listener.transform.position = new Vector3(x, 0f);
		return listener;
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void EmittedPulseIsHeardInRangeAndGoesBackToThePool(bool in3D)
	{
		var near = Listener(4f);
		// At x 4 and x 20 from an emitter at the origin; only the near one is expected to hear it.
		var far = Listener(20f);
		var emitter = new GameObject("Emitter");
		if (in3D)
		{
			near.gameObject.AddComponent<SphereCollider>();
			emitter.AddComponent<AudioEmitterBehaviour>();
		}
		else
		{
			emitter.AddComponent<AudioEmitterBehaviour2D>();
		}
		// Step at most 15 times (1.5 s), stopping as soon as the near listener hears something.
		for (var i = 0; i < 15 && near.lastHeardAudioSource == null; i++)
		{
			Engine.Step(0.1f);
		}
		emitter.SetActive(false);
		// At distance 4 the heard volume is expected to be 0.6.
		Assert.Equal(0.6f, near.lastHeardAudioSource.Value.volume, 3);
		var pulse = near.lastHeardAudioSource.Value.audioSource;
		Run(0.7f);
		Assert.Null(far.lastHeardAudioSource);
		Assert.False(pulse.gameObject.activeSelf);
		// After 0.7 s the pulse has gone back to its pool: it is inactive and neither manager
		// lists it as active.
		Assert.Empty(AudioSourceManager2D.instance.activeAudioSources.Concat(AudioSourceManager.instance.activeAudioSources));
	}

	[Fact]
	public void DisabledEmitterEmitsNothingAndAnActivePulseIsEmittedOnce()
	{
		var listener = Listener(1f);
		new GameObject("Emitter").AddComponent<AudioEmitterBehaviour2D>().enabled = false;
		Run(1.1f);
		Assert.Null(listener.lastHeardAudioSource);

		var pulse = AudioSourceManager2D.CreateAudioSourcePooled(Vector3.zero, null);
		pulse.Emit();
		// Emitting a pulse that is already active must not add it to the active list a second
		// time.
		pulse.Emit();
		Assert.Single(AudioSourceManager2D.instance.activeAudioSources);
	}

	[Fact]
	public void HearingValidatorsNeedTheVolumeAndAClearLine()
	{
		var listener = Listener(10f);
		var source = new GameObject("Source").AddComponent<AudioSourceBehaviour2D>();
		var raycaster = new Raycaster { wall = new GameObject("Wall") };
		var raycast = new RaycastAudioSourceHearableValidator(raycaster, listener.config);
		var pathfinding = new PathfindingAudioSourceHearableValidator(listener.config);
		var quiet = new AudioSourceInfo { volume = 0.05f };
		var loud = new AudioSourceInfo { volume = 0.5f };
		// The source sits at the origin, 10 from the listener. At 0.05 volume neither validator
		// hears it, while 0.5 passes pathfinding.
		Assert.False(raycast.IsHearable(listener, source, quiet));
		Assert.False(pathfinding.IsHearable(listener, source, quiet));
		Assert.True(pathfinding.IsHearable(listener, source, loud));
		Assert.False(raycast.IsHearable(listener, source, loud));
		raycaster.clear = new Vector3(10f, -1.5f);
		// A clear line ending 1.5 below the listener is enough for the raycast validator.
		Assert.True(raycast.IsHearable(listener, source, loud));
		raycaster.clear = new Vector3(99f, 99f);
		raycaster.wall.transform.SetParent(listener.transform);
		// A blocking wall that is the listener's own child does not stop hearing.
		Assert.True(raycast.IsHearable(listener, source, loud));
	}

	[Fact]
	public void MemoryForgetsOldAndDestroyedTargets()
	{
		var memory = new GameObject("Observer").AddComponent<ObserverMemoryBehaviour>();
		memory.rememberTargetsForSeconds = 2f;
		var old = new Target();
		var destroyed = new Target();
		memory.OnDetectedTarget(new SightTargetInfo { target = old });
		memory.OnDetectedTarget(new SightTargetInfo { target = destroyed });
		// A newly detected target is stored with 0 seconds.
		Assert.Equal(0f, memory.memoryDict[old]);
		memory.OnTargetDestroyed(new SightTargetInfo { target = destroyed });
		Assert.False(memory.memoryDict.ContainsKey(destroyed));
		Run(1.9f);
		Assert.True(memory.memoryDict.ContainsKey(old));
		Run(1.2f);
		// Kept at 1.9 s and forgotten by 3.1 s, past the 2 s limit.
		Assert.False(memory.memoryDict.ContainsKey(old));
	}

	[Fact]
	public void TheTargetDecidesWhetherItIsInRange()
	{
		// Called on a null observer, the check still answers from the target's own
		// IsInRangeOfObserver.
		Assert.True(((IObserver)null).IsTargetInRange(new Target { inRange = true }));
		Assert.False(((IObserver)null).IsTargetInRange(new Target()));
	}

	[Fact]
	public void QueueDropsTheOldestAndKeepsAtLeastOne()
	{
		var queue = new FixedSizeQueue<int>(2);
		queue.Enqueue(1);
		queue.Enqueue(2);
		queue.Enqueue(3);
		Assert.Equal(new[] { 2, 3 }, queue);
		var single = new FixedSizeQueue<int>(0);
		single.Enqueue(1);
		single.Enqueue(2);
		// A size of 0 behaves as a size of 1.
		Assert.Equal(new[] { 2 }, single);
	}

	[Fact]
	public void SightCacheIsGeneratedOncePerTarget()
	{
		var cache = new SightCache2D(new SightConfiguration());
		var target = new Target();
		Assert.True(cache.GenerateCache(target));
		Assert.False(cache.GenerateCache(target));
	}

	[Fact]
	public void PoolHandsOutTheLastReturnedAndMakesMoreWhenAllowed()
	{
		var template = new GameObject("Item").AddComponent<Poolable>();
		// Two Poolable components on one object, so resetting that object adds 2 resets in all.
		template.gameObject.AddComponent<Poolable>();
		var pool = new Pool<Poolable>(template, 1);
		var item = pool.Get();
		Assert.True(item.gameObject.activeSelf);
		// With the pool empty, Get(false) gives null instead of making a new item.
		Assert.Null(pool.Get(false));
		var extra = pool.Get();
		Assert.NotSame(item, extra);

		item.transform.localScale = new Vector3(2f, 2f, 2f);
		item.transform.Rotate(new Vector3(0f, 0f, 90f));
		pool.Destroy(extra);
		pool.Destroy(item);
		Assert.Equal(2, item.gameObject.GetComponents<Poolable>().Sum(p => p.resets));
		Assert.False(item.gameObject.activeSelf);
		Assert.Same(pool.rootObject, item.transform.parent);
		// Items come back last in, first out: item was returned after extra, so Get hands out item
		// again, with scale and rotation reset.
		Assert.Same(item, pool.Get());
		Assert.Equal(Vector3.one, item.transform.localScale);
		Assert.Equal(Quaternion.identity, item.transform.localRotation);

		pool.Destroy(item);
		pool.DestroyAll();
		Engine.Step(0.1f);
		Assert.True(item == null);
		// DestroyAll destroys the pooled objects after a step and leaves the pool empty.
		Assert.Null(pool.Get(false));
	}
}
