/*
 * Wraps the colour of this object's Renderer, writing either to the shared material or to the
 * renderer's own material instance, as useSharedMaterial selects.
 */
using UnityEngine;

public class RenderColor : MonoBehaviour {
	
	private Renderer _renderer;
	
	public bool useSharedMaterial = true;
	
	public Color color {
		set {
			if(_renderer == null)
				return;
			// Falls back to material when no shared material is assigned.
			if(useSharedMaterial && _renderer.sharedMaterial != null)
				_renderer.sharedMaterial.color = value;
			else
				_renderer.material.color = value;
		}
		
	    get {
			if(useSharedMaterial)
				return _renderer.sharedMaterial.color;
			else
				return _renderer.material.color;
		}
	}
	
	void Awake() {
		_renderer = GetComponent<Renderer>();
	}
}
