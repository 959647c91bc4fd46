/*
 * Builds lists of transforms for hierarchy display from Unity parent links. GetPath returns, top
 * first, target's ancestors that have no renderer, followed by the direct children of target's
 * parent, target included. GetBrowsingPath returns every ancestor from the root, then target, then
 * its direct children.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectHierarchy {

	public static List<Transform> GetPath(Transform target, bool showRoot) {

		if (target != null) {

			List<Transform> path = new List<Transform>();
			Transform parent = target.parent;
			// Climbs to the top so that root holds the outermost ancestor's name, which is used
			// below to stop short of it.
			string root = null;

			while (parent != null) {
				root = parent.name;
				parent = parent.parent;
			}

			// GetComponentsInChildren also returns deeper descendants and the parent itself, so
			// only direct children are kept. Reversing here and again at the end leaves them in
			// their original order.
			Transform[] parents = target.parent.GetComponentsInChildren<Transform>();
			System.Array.Reverse(parents);

			for (int i=0; i<parents.Length; i++) {
				if (parents[i].parent == target.parent) {
					path.Add(parents[i]);
				}
			}

			parent = target.parent;

			// Ancestors are gathered upward and the climb stops at the first one with a renderer.
			// Take A/B/C/target with no renderers: showRoot gives A, B, C and then the siblings,
			// and without it the climb stops at A, giving B, C and then the siblings.
			if (showRoot) {
				while (parent != null && parent.renderer == null) {
					path.Add(parent);
					parent = parent.parent;
				}
			}
			else {
				while (parent.name != root && parent.renderer == null) {
					path.Add(parent);
					parent = parent.parent;
				}
			}

			path.Reverse();

			return path;
		}

		return null;
	}

	public static List<Transform> GetBrowsingPath(Transform target, bool showRoot) {

		List<Transform> path = new List<Transform>();
		List<Transform> ancestors = new List<Transform>();

		Transform parent = target.parent;

		while (parent != null) {
			ancestors.Add(parent);
			parent = parent.parent;
		}
		ancestors.Reverse();
		
		foreach (Transform t in ancestors) {
			path.Add(t);
		}

		path.Add(target);

		Transform[] children = target.GetComponentsInChildren<Transform>();
		
		foreach (Transform t in children) {
			if (target == t.parent) {
				path.Add(t);
			}
		}

		// Drops the first entry, the outermost ancestor; for a target with no parent, that entry
		// is target itself.
		if (!showRoot)
			path.RemoveAt(0);

		return path;
	}
}
