/*
 * Field-only holder pairing a URL and WWWForm with return_ fields; unset fields stay null or zero.
 */
using UnityEngine;


public class WebSlaveParam{
	public string url;
	public WWWForm form;
	public int return_int;
	public string return_value;
	public string return_error;
	public string return_function;
	public GameObject return_object;
	public Texture2D return_texture;
	public string request_string;
}
