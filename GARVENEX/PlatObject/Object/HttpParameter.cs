/*
 * Describes one HTTP request as a URL, a referer, a list of parameter strings and a request
 * method, with non-null defaults set by the constructor.
 */
using GARVENEX.PlatObject.PlatEnums;
using System;
using System.Collections.Generic;

namespace GARVENEX.PlatObject.Object;

[Serializable]
public class HttpParameter
{
	/// <summary>
	/// This public field and the ParameterList property expose the same list, so edits made through
	/// either are seen by both.
	/// </summary>
	public List<string> parameterList;

	private PlatHttpEnum plathttpenum;

	private string referer;

	private string url;

	public List<string> ParameterList
	{
		get
		{
			return parameterList;
		}
		set
		{
			parameterList = value;
		}
	}

	public PlatHttpEnum PlatHttpEnum
	{
		get
		{
			return plathttpenum;
		}
		set
		{
			plathttpenum = value;
		}
	}

	public string Referer
	{
		get
		{
			return referer;
		}
		set
		{
			referer = value;
		}
	}

	public string Url
	{
		get
		{
			return url;
		}
		set
		{
			url = value;
		}
	}

	/// <summary>
	/// Starts with an empty list, an empty URL and referer, and GET, so readers need no null checks
	/// unless a setter later stores null.
	/// </summary>
	public HttpParameter()
	{
		parameterList = new List<string>();
		url = string.Empty;
		referer = string.Empty;
		plathttpenum = PlatHttpEnum.GET;
	}
}
