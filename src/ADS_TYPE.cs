/*
 * Lists three advertising kinds, numbered 0 to 2.
 */
using UnityEngine;

public enum ADS_TYPE
{
	STGAME_NORMAL=0,
	STGAME_ENGLISH=1,
	VAD=2

}
