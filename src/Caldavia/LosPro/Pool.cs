using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace Caldavia.LosPro
{
	/// <summary>
	/// Items are copies of a base object; inactive ones wait under one root, and the most recently
	/// returned is reused first.
	/// </summary>
	public class Pool<T> where T : class, IPoolable
	{
		private readonly Stack<T> _inactiveObjectsPool;

		private readonly Transform _rootObject;
		private readonly T _baseObject;

		public Transform rootObject
		{
			get { return _rootObject; }
		}

		public Pool(T baseObject, int startSize = 32)
		{
			_rootObject = new GameObject("_PoolRoot").transform;

			_baseObject = baseObject;

			_inactiveObjectsPool = new Stack<T>(startSize);
			for (var i = 0; i < startSize; i++)
			{
				Instantiate();
			}
		}


		/// <summary>
		///  Instantiate an extra item in the pool; doesn't get used instantly but registered as inactive object. This is useful when pre-allocating items for situations where instantiating would cause a lap.
		/// </summary>
		[UsedImplicitly]
		public T Instantiate()
		{
			var obj = Object.Instantiate(_baseObject.gameObject);
			obj.transform.SetParent(_rootObject);
			// New copies start inactive and stay on the stack until Get hands them out.
			obj.gameObject.SetActive(false);

			var comp = obj.GetComponent<T>();
			_inactiveObjectsPool.Push(comp);

			return comp;
		}

		public T Get(bool createWhenNoneLeft = true)
		{
			T retObj = null;
			if (_inactiveObjectsPool.Count == 0)
			{
				if (createWhenNoneLeft)
				{
					Debug.Log("New object created, considering increasing the pool size if this is logged often");
					retObj = Instantiate();
				}
			}
			else
			{
				retObj = _inactiveObjectsPool.Pop();
			}

			// Null only when the pool is empty and creation was not allowed.
			if (retObj == null)
			{
				return null;
			}

			retObj.gameObject.SetActive(true);
			// Scale and rotation are reset for the next user; position is left as it was.
			retObj.gameObject.transform.localScale = Vector3.one;
			retObj.gameObject.transform.localRotation = Quaternion.identity;
			return retObj;
		}


		public void Destroy(T item)
		{
			item.gameObject.transform.SetParent(_rootObject); // Move back to inactive holder
			// Every T in the hierarchy, the item included, resets its state before the object is
			// disabled.
			foreach (var p in item.gameObject.GetComponentsInChildren<T>())
			{
				p.ResetStateForPool();
			}

			item.gameObject.SetActive(false);
			_inactiveObjectsPool.Push(item);
		}


		/// <summary>
		/// Release all objects from the pool; all pool objects will need to be instantiated again.
		/// </summary>
		[UsedImplicitly]
		public void DestroyAll()
		{
			foreach (var item in _inactiveObjectsPool)
			{
				Object.Destroy(item.gameObject);
			}
			_inactiveObjectsPool.Clear();
		}
	}
}
