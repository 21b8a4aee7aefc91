/*
 * Runs Swap or Revert on every SwapShader in its list. It registers itself with each of them in
 * Awake, so they know their controller before any Start. With autoSwap set, it swaps on Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwapShaderController : MonoBehaviour {
	public List<SwapShader> swapShaders;
	
	bool swapped;
	public bool Swapped { get { return swapped; }}
	
	public bool autoSwap = false;
	public bool swapOnEnable = false;
	public bool swapOnce = true;
	
	void Awake(){
		registerControllerInSwappers();
	}
	
	void Start () {
		if(autoSwap)
			SwapAll();
	}
	
	public void SwapAll()
	{
		StaticHelpers.Log("SwapShader.SwapAll " + this.name);
		
		if(swapShaders == null) return;
		
		// Set even when the quality level makes every swapper skip its swap.
		swapped = true;
		
		for(int i=0; i<swapShaders.Count; ++i)
			if(swapShaders[i] != null)
				swapShaders[i].Swap();
	}
	
	public void RevertAll()
	{
		if(swapShaders == null) return;
		
		for(int i=0; i<swapShaders.Count; ++i)
			if(swapShaders[i] != null)
				swapShaders[i].Revert();
	}
	
	public void registerControllerInSwappers(){
		
		if(swapShaders == null) return;
		
		for(int i=0; i<swapShaders.Count; ++i)
			if(swapShaders[i] != null)
				swapShaders[i].registerController(this);
	}
	
	/// <summary>
	/// Removes oldSwapper if it is present and appends newSwapper at the end; the new swapper is
	/// neither registered nor swapped here.
	/// </summary>
	public void swapSwapShaders(SwapShader oldSwapper, SwapShader newSwapper){
		if(swapShaders != null && swapShaders.Contains(oldSwapper)){
			swapShaders.Remove(oldSwapper);
		}
		
		swapShaders.Add(newSwapper);
	}
}
