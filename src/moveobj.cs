/*
 * Runs two streams of traffic. Start launches two self-restarting coroutines. generatecar spawns a
 * random one of nine prefabs at its matching marker, with no rotation, every 3 to 7 seconds.
 * generatecar2 does the same with the my-prefixed sets, turned 180 degrees, every 3 to 9 seconds.
 * Each frame, Update finds every object under eighteen tags, moves it along its axis at a per-tag
 * speed, and destroys it once it crosses a z limit. The link between spawner and mover is only the
 * tag each prefab carries, so a prefab without one of these tags is spawned but never moved.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class moveobj : MonoBehaviour
{
	/// <summary>
	/// Spawn markers for the first stream. Only their transform positions are read, as the spawn
	/// point for the same-numbered cartogenerate prefab.
	/// </summary>
	public GameObject car1;

	public GameObject car2;

	public GameObject car3;

	public GameObject car4;

	public GameObject car5;

	public GameObject car6;

	public GameObject car7;

	public GameObject car8;

	public GameObject car9;

	/// <summary>
	/// Spawn markers for the second stream, paired by number with the mycartogenerate prefabs.
	/// </summary>
	public GameObject mycar1;

	public GameObject mycar2;

	public GameObject mycar3;

	public GameObject mycar4;

	public GameObject mycar5;

	public GameObject mycar6;

	public GameObject mycar7;

	public GameObject mycar8;

	public GameObject mycar9;

	/// <summary>
	/// Prefabs cloned by generatecar; cartogenerateN always appears at carN.
	/// </summary>
	public GameObject cartogenerate1;

	public GameObject cartogenerate2;

	public GameObject cartogenerate3;

	public GameObject cartogenerate4;

	public GameObject cartogenerate5;

	public GameObject cartogenerate6;

	public GameObject cartogenerate7;

	public GameObject cartogenerate8;

	public GameObject cartogenerate9;

	/// <summary>
	/// Prefabs cloned by generatecar2, each at the same-numbered mycar marker.
	/// </summary>
	public GameObject mycartogenerate1;

	public GameObject mycartogenerate2;

	public GameObject mycartogenerate3;

	public GameObject mycartogenerate4;

	public GameObject mycartogenerate5;

	public GameObject mycartogenerate6;

	public GameObject mycartogenerate7;

	public GameObject mycartogenerate8;

	public GameObject mycartogenerate9;

	public UnityScript.Lang.Array myarray;

	public int matchvar;

	public moveobj()
	{
		myarray = new UnityScript.Lang.Array();
	}

	/// <summary>
	/// Both streams start together with independent timers, and each spawns one car at once, before
	/// its first wait.
	/// </summary>
	public virtual void Start()
	{
		StartCoroutine_Auto(generatecar());
		StartCoroutine_Auto(generatecar2());
	}

	/// <summary>
	/// Each frame re-queries all eighteen tags, so newly spawned cars join without any
	/// registration. The cost grows with the number of live cars per tag.
	/// </summary>
	public virtual void Update()
	{
		GameObject[] cars1 = default(GameObject[]);
		GameObject[] cars2 = default(GameObject[]);
		GameObject[] cars3 = default(GameObject[]);
		GameObject[] cars4 = default(GameObject[]);
		GameObject[] cars5 = default(GameObject[]);
		GameObject[] cars6 = default(GameObject[]);
		GameObject[] cars7 = default(GameObject[]);
		GameObject[] cars8 = default(GameObject[]);
		GameObject[] cars9 = default(GameObject[]);
		GameObject[] cars10 = default(GameObject[]);
		GameObject[] cars11 = default(GameObject[]);
		GameObject[] cars12 = default(GameObject[]);
		GameObject[] cars13 = default(GameObject[]);
		GameObject[] cars14 = default(GameObject[]);
		GameObject[] cars15 = default(GameObject[]);
		GameObject[] cars16 = default(GameObject[]);
		GameObject[] cars17 = default(GameObject[]);
		// Tags TrafficCar to TrafficCar9 move at 15 up to 23 units per second, one more per tag.
		cars1 = GameObject.FindGameObjectsWithTag("TrafficCar");
		for (int i = 0; i < cars1.Length; i++)
		{
			if (cars1[i] != null)
			{
				// Translate reads the vector in local space, so the car's rotation is applied
				// twice. For yaw 0 or 180 the net step is world +z. At speed 15 and a 0.02 second
				// frame that is 0.3 units.
				cars1[i].transform.Translate(cars1[i].transform.forward * Time.deltaTime * (float)15);
				// First-stream cars, TrafficCar to TrafficCar9, are removed past z 120; second-stream
				// cars below z -361.
				if (cars1[i].transform.position.z > 120 && cars1[i] != null)
				{
					// Removal takes effect at the end of the frame. A car that spawns beyond z 120
					// is removed on its first Update.
					UnityEngine.Object.Destroy(cars1[i]);
				}
			}
		}
		// Same pattern at 16 units per second; each later first-stream tag adds one.
		cars2 = GameObject.FindGameObjectsWithTag("TrafficCar2");
		for (int j = 0; j < cars2.Length; j++)
		{
			if (cars2[j] != null)
			{
				cars2[j].transform.Translate(cars2[j].transform.forward * Time.deltaTime * (float)16);
				if (cars2[j].transform.position.z > 120)
				{
					UnityEngine.Object.Destroy(cars2[j]);
				}
			}
		}
		cars3 = GameObject.FindGameObjectsWithTag("TrafficCar3");
		for (int k = 0; k < cars3.Length; k++)
		{
			if (cars3[k] != null)
			{
				cars3[k].transform.Translate(cars3[k].transform.forward * Time.deltaTime * (float)17);
				if (cars3[k].transform.position.z > 120)
				{
					UnityEngine.Object.Destroy(cars3[k]);
				}
			}
		}
		cars4 = GameObject.FindGameObjectsWithTag("TrafficCar4");
		for (int l = 0; l < cars4.Length; l++)
		{
			if (cars4[l] != null)
			{
				cars4[l].transform.Translate(cars4[l].transform.forward * Time.deltaTime * (float)18);
				if (cars4[l].transform.position.z > 120)
				{
					UnityEngine.Object.Destroy(cars4[l]);
				}
			}
		}
		cars5 = GameObject.FindGameObjectsWithTag("TrafficCar5");
		for (int m = 0; m < cars5.Length; m++)
		{
			if (cars5[m] != null)
			{
				cars5[m].transform.Translate(cars5[m].transform.forward * Time.deltaTime * (float)19);
				if (cars5[m].transform.position.z > 120)
				{
					UnityEngine.Object.Destroy(cars5[m]);
				}
			}
		}
		cars6 = GameObject.FindGameObjectsWithTag("TrafficCar6");
		for (int n = 0; n < cars6.Length; n++)
		{
			if (cars6[n] != null)
			{
				cars6[n].transform.Translate(cars6[n].transform.forward * Time.deltaTime * (float)20);
				if (cars6[n].transform.position.z > 120)
				{
					UnityEngine.Object.Destroy(cars6[n]);
				}
			}
		}
		cars7 = GameObject.FindGameObjectsWithTag("TrafficCar7");
		for (int i = 0; i < cars7.Length; i++)
		{
			if (cars7[i] != null)
			{
				cars7[i].transform.Translate(cars7[i].transform.forward * Time.deltaTime * (float)21);
				if (cars7[i].transform.position.z > 120)
				{
					UnityEngine.Object.Destroy(cars7[i]);
				}
			}
		}
		cars8 = GameObject.FindGameObjectsWithTag("TrafficCar8");
		for (int i = 0; i < cars8.Length; i++)
		{
			if (cars8[i] != null)
			{
				cars8[i].transform.Translate(cars8[i].transform.forward * Time.deltaTime * (float)22);
				if (cars8[i].transform.position.z > 120)
				{
					UnityEngine.Object.Destroy(cars8[i]);
				}
			}
		}
		cars9 = GameObject.FindGameObjectsWithTag("TrafficCar9");
		for (int i = 0; i < cars9.Length; i++)
		{
			if (cars9[i] != null)
			{
				cars9[i].transform.Translate(cars9[i].transform.forward * Time.deltaTime * (float)23);
				if (cars9[i].transform.position.z > 120)
				{
					UnityEngine.Object.Destroy(cars9[i]);
				}
			}
		}
		// Tags TrafficCar10 to TrafficCar18 reuse speeds 15 to 23 with the step negated.
		cars10 = GameObject.FindGameObjectsWithTag("TrafficCar10");
		for (int i = 0; i < cars10.Length; i++)
		{
			if (cars10[i] != null)
			{
				// With the rotation applied twice by local-space Translate and the sign flipped, a
				// car at yaw 0 or 180 steps along world -z, toward the -361 limit.
				cars10[i].transform.Translate((cars10[i].transform.forward * Time.deltaTime * (float)15) * (float)(-1));
				// The negated test destroys a car once z drops below -361; a car at exactly -361
				// is kept.
				if (!(cars10[i].transform.position.z >= -361))
				{
					UnityEngine.Object.Destroy(cars10[i]);
				}
			}
		}
		// 16 units per second; the step rises by one per tag, up to 23 for TrafficCar18.
		cars11 = GameObject.FindGameObjectsWithTag("TrafficCar11");
		for (int i = 0; i < cars11.Length; i++)
		{
			if (cars11[i] != null)
			{
				cars11[i].transform.Translate((cars11[i].transform.forward * Time.deltaTime * (float)16) * (float)(-1));
				if (!(cars11[i].transform.position.z >= -361))
				{
					UnityEngine.Object.Destroy(cars11[i]);
				}
			}
		}
		cars12 = GameObject.FindGameObjectsWithTag("TrafficCar12");
		for (int i = 0; i < cars12.Length; i++)
		{
			if (cars12[i] != null)
			{
				cars12[i].transform.Translate((cars12[i].transform.forward * Time.deltaTime * (float)17) * (float)(-1));
				if (!(cars12[i].transform.position.z >= -361))
				{
					UnityEngine.Object.Destroy(cars12[i]);
				}
			}
		}
		cars13 = GameObject.FindGameObjectsWithTag("TrafficCar13");
		for (int i = 0; i < cars13.Length; i++)
		{
			if (cars13[i] != null)
			{
				cars13[i].transform.Translate((cars13[i].transform.forward * Time.deltaTime * (float)18) * (float)(-1));
				if (!(cars13[i].transform.position.z >= -361))
				{
					UnityEngine.Object.Destroy(cars13[i]);
				}
			}
		}
		cars14 = GameObject.FindGameObjectsWithTag("TrafficCar14");
		for (int i = 0; i < cars14.Length; i++)
		{
			if (cars14[i] != null)
			{
				cars14[i].transform.Translate((cars14[i].transform.forward * Time.deltaTime * (float)19) * (float)(-1));
				if (!(cars14[i].transform.position.z >= -361))
				{
					UnityEngine.Object.Destroy(cars14[i]);
				}
			}
		}
		cars15 = GameObject.FindGameObjectsWithTag("TrafficCar15");
		for (int i = 0; i < cars15.Length; i++)
		{
			if (cars15[i] != null)
			{
				cars15[i].transform.Translate((cars15[i].transform.forward * Time.deltaTime * (float)20) * (float)(-1));
				if (!(cars15[i].transform.position.z >= -361))
				{
					UnityEngine.Object.Destroy(cars15[i]);
				}
			}
		}
		cars16 = GameObject.FindGameObjectsWithTag("TrafficCar16");
		for (int i = 0; i < cars16.Length; i++)
		{
			if (cars16[i] != null)
			{
				cars16[i].transform.Translate((cars16[i].transform.forward * Time.deltaTime * (float)21) * (float)(-1));
				if (!(cars16[i].transform.position.z >= -361))
				{
					UnityEngine.Object.Destroy(cars16[i]);
				}
			}
		}
		cars17 = GameObject.FindGameObjectsWithTag("TrafficCar17");
		for (int i = 0; i < cars17.Length; i++)
		{
			if (cars17[i] != null)
			{
				cars17[i].transform.Translate((cars17[i].transform.forward * Time.deltaTime * (float)22) * (float)(-1));
				if (!(cars17[i].transform.position.z >= -361))
				{
					UnityEngine.Object.Destroy(cars17[i]);
				}
			}
		}
		GameObject[] cars18 = GameObject.FindGameObjectsWithTag("TrafficCar18");
		for (int i = 0; i < cars18.Length; i++)
		{
			if (cars18[i] != null)
			{
				cars18[i].transform.Translate((cars18[i].transform.forward * Time.deltaTime * (float)23) * (float)(-1));
				if (!(cars18[i].transform.position.z >= -361))
				{
					UnityEngine.Object.Destroy(cars18[i]);
				}
			}
		}
	}

	/// <summary>
	/// Each run spawns one car, waits, then starts a fresh copy of itself and ends, so only one
	/// instance of this loop is pending at a time.
	/// </summary>
	public virtual IEnumerator generatecar()
	{
		// Int Range excludes its maximum, so this gives 1 to 9.
		int selected = UnityEngine.Random.Range(1, 10);
		// The nested tests pick exactly one branch, since selected is always 1 to 9. For example,
		// selected 3 clones cartogenerate3 at car3.
		if (selected != 1)
		{
			if (selected != 2)
			{
				if (selected != 3)
				{
					if (selected != 4)
					{
						if (selected != 5)
						{
							if (selected != 6)
							{
								if (selected != 7)
								{
									if (selected != 8)
									{
										if (selected == 9)
										{
											// An unassigned marker or prefab throws here. That
											// aborts the coroutine and ends this stream for good,
											// because the restart below is never reached.
											UnityEngine.Object.Instantiate(cartogenerate9, car9.transform.position, Quaternion.Euler(0, 0, 0));
										}
									}
									else
									{
										UnityEngine.Object.Instantiate(cartogenerate8, car8.transform.position, Quaternion.Euler(0, 0, 0));
									}
								}
								else
								{
									UnityEngine.Object.Instantiate(cartogenerate7, car7.transform.position, Quaternion.Euler(0, 0, 0));
								}
							}
							else
							{
								UnityEngine.Object.Instantiate(cartogenerate6, car6.transform.position, Quaternion.Euler(0, 0, 0));
							}
						}
						else
						{
							UnityEngine.Object.Instantiate(cartogenerate5, car5.transform.position, Quaternion.Euler(0, 0, 0));
						}
					}
					else
					{
						UnityEngine.Object.Instantiate(cartogenerate4, car4.transform.position, Quaternion.Euler(0, 0, 0));
					}
				}
				else
				{
					UnityEngine.Object.Instantiate(cartogenerate3, car3.transform.position, Quaternion.Euler(0, 0, 0));
				}
			}
			else
			{
				UnityEngine.Object.Instantiate(cartogenerate2, car2.transform.position, Quaternion.Euler(0, 0, 0));
			}
		}
		else
		{
			UnityEngine.Object.Instantiate(cartogenerate1, car1.transform.position, Quaternion.Euler(0, 0, 0));
		}
		// Int Range excludes 8, so the pause is a whole 3 to 7 seconds before the next spawn.
		int generatetime = UnityEngine.Random.Range(3, 8);
		yield return new WaitForSeconds(generatetime);
		// Starting a new coroutine instead of looping keeps the chain going for as long as the
		// object lives. Deactivating or destroying the object stops its coroutines and so ends the
		// chain.
		StartCoroutine_Auto(generatecar());
	}

	/// <summary>
	/// Mirror of generatecar for the second stream. It uses the mycar markers and mycartogenerate
	/// prefabs, spawns with yaw 180, and waits 3 to 9 seconds, since Range excludes 10.
	/// </summary>
	public virtual IEnumerator generatecar2()
	{
		// Also 1 to 9.
		int selected = UnityEngine.Random.Range(1, 10);
		if (selected != 1)
		{
			if (selected != 2)
			{
				if (selected != 3)
				{
					if (selected != 4)
					{
						if (selected != 5)
						{
							if (selected != 6)
							{
								if (selected != 7)
								{
									if (selected != 8)
									{
										if (selected == 9)
										{
											// Yaw 180 makes these cars face world -z. Update's
											// negated step moves them that way if they carry tags
											// TrafficCar10 to TrafficCar18.
											UnityEngine.Object.Instantiate(mycartogenerate9, mycar9.transform.position, Quaternion.Euler(0, 180, 0));
										}
									}
									else
									{
										UnityEngine.Object.Instantiate(mycartogenerate8, mycar8.transform.position, Quaternion.Euler(0, 180, 0));
									}
								}
								else
								{
									UnityEngine.Object.Instantiate(mycartogenerate7, mycar7.transform.position, Quaternion.Euler(0, 180, 0));
								}
							}
							else
							{
								UnityEngine.Object.Instantiate(mycartogenerate6, mycar6.transform.position, Quaternion.Euler(0, 180, 0));
							}
						}
						else
						{
							UnityEngine.Object.Instantiate(mycartogenerate5, mycar5.transform.position, Quaternion.Euler(0, 180, 0));
						}
					}
					else
					{
						UnityEngine.Object.Instantiate(mycartogenerate4, mycar4.transform.position, Quaternion.Euler(0, 180, 0));
					}
				}
				else
				{
					UnityEngine.Object.Instantiate(mycartogenerate3, mycar3.transform.position, Quaternion.Euler(0, 180, 0));
				}
			}
			else
			{
				UnityEngine.Object.Instantiate(mycartogenerate2, mycar2.transform.position, Quaternion.Euler(0, 180, 0));
			}
		}
		else
		{
			UnityEngine.Object.Instantiate(mycartogenerate1, mycar1.transform.position, Quaternion.Euler(0, 180, 0));
		}
		// Whole seconds from 3 to 9, with a longer upper bound than the first stream.
		int generatetime2 = UnityEngine.Random.Range(3, 10);
		yield return new WaitForSeconds(generatetime2);
		// Same self-restart as generatecar. The two chains share no state and keep independent
		// random timers.
		StartCoroutine_Auto(generatecar2());
	}

	/// <summary>
	/// Empty; only Start, Update and the two coroutines do any work.
	/// </summary>
	public virtual void Main()
	{
	}
}
