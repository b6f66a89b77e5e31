/*
 * Seven-value enum starting with nic, passed to castiHry delegates.
 */
using UnityEngine;

public enum HerneCasti {
	nic,
	otocit,
	kontrola,
	koniec,
	koniecRozdavania,
	insuranceOtazka,
	nieJeBjInsurance
}

public delegate void castiHry (HerneCasti cast);
