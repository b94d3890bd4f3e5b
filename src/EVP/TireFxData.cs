/*
 * Plain per-tire state for skid marks and particles, with index and time starting at -1.
 */
using UnityEngine;

namespace EVP
{
	public class TireFxData
	{
		public TireMarksRenderer lastRenderer;
		public int lastMarksIndex = -1;
		public float marksDelta;
		public TireParticleEmitter lastEmitter;
		public float lastParticleTime = -1.0f;
		public float slipTime;
	}

}
