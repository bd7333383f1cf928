/*
 * Plain data record pairing a car and garage identifier with three numbered pairs of hopping and
 * push-down timing lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class LastHoppingData  {

    public string CarID;
    public string CarGarageID;
	
	/// <summary>
	/// Every list starts empty rather than null, so callers can add entries without checking first.
	/// </summary>
	public List<float> HoppingSeconds1=new List<float>();
	public List<float> PushDownSeconds1=new List<float>();
	
	public List<float> HoppingSeconds2=new List<float>();
	public List<float> PushDownSeconds2=new List<float>();

	public List<float> HoppingSeconds3=new List<float>();
	public List<float> PushDownSeconds3=new List<float>();


	
}
