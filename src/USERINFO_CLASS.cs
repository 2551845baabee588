/*
 * Holds three public string fields, NAME, VALUE and STT, with no behavior.
 */
using System;

public class USERINFO_CLASS {
	public String NAME;
	public String VALUE;
	public String STT;
}
