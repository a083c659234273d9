/*
 * Simulates a strip of 2D water as a row of spring-driven surface nodes. A LineRenderer traces the
 * surface, one quad mesh per edge fills down to the bottom, and one trigger collider per edge sits
 * just under the surface. SpawnWater builds or rebuilds all of these for a span, FixedUpdate
 * advances the springs and spreads height differences, and UpdateMeshes copies the new heights
 * into the quads. Two instances, told apart by object name, share SharedVariables.end1 and end2:
 * when the camera passes one strip's end, that strip respawns after the other strip's end, so they
 * leapfrog, and an iceberg or an island is moved to the new end. WaterDetector calls Splash to
 * push a node and Splish to spawn spray particles.
 */
using UnityEngine;
public class Water : MonoBehaviour
{
    /// <summary>
    /// Used both as the spring stiffness in FixedUpdate and as the LineRenderer width in
    /// SpawnWater.
    /// </summary>
    private const float springconstant = 0.02f;
    /// <summary>
    /// Multiplies the node velocity inside the spring force, so each oscillation shrinks over time.
    /// </summary>
    private const float damping = 0.04f;
    /// <summary>
    /// Fraction of a height difference passed to a neighbour in each of the eight spread passes per
    /// FixedUpdate.
    /// </summary>
    private const float spread = 0.05f;
    private const float z = -1f;

    /// <summary>
    /// True until the first SpawnWater finishes; it decides whether components are added or reused
    /// and whether old per-edge objects exist to destroy.
    /// </summary>
    bool first;
    LineRenderer Body;
    int edgecount;
    /// <summary>
    /// Parallel per-node arrays of length edgecount + 1, where index i is one surface node.
    /// </summary>
    float[] xpositions;
    float[] ypositions;
    float[] velocities;
    float[] accelerations;

    /// <summary>
    /// Per-edge arrays of length edgecount, where element i spans nodes i and i + 1.
    /// </summary>
    GameObject[] meshobjects;
    GameObject[] colliders;
    Mesh[] meshes;

    public GameObject splash;
    public Material mat;
    public GameObject watermesh;

    /// <summary>
    /// Rest height the springs pull toward; SpawnWater sets it to Top.
    /// </summary>
    float baseheight;
    float left;
    float bottom;
    float time;
    public bglooper bg;
    public GameObject ice;
    private void Start()
    {
		// Update reads gamestart from this bglooper before any respawn runs.
		bg = GameObject.Find("watr").GetComponent<bglooper>();
        first = true;

		if (gameObject.name.Equals("WaterManager2"))
		{
			// The initial spans are contiguous: strip 2 covers x 15 to 45, so end2 is 45, and
			// strip 1 covers -15 to 15, so end1 is 15.
			SpawnWater(15,30, 1.58f, -3);
			SharedVariables.end2=45;
			// The int overload excludes the upper bound, so rand is 1 to 99; an even value (49 of
			// them) moves the iceberg and an odd value moves the island. For example, rand 42 puts
			// the iceberg at x 45, y 1.55, keeping its z.
			int rand=Random.Range(1,100);

			if(rand%2==0)
			{
				Vector3 pos = new Vector3(45,1.55f,GameObject.Find("IceBerg 1").transform.position.z);
				GameObject.Find("IceBerg 1").transform.position=pos;
			}
			else
			{
				Vector3 pos = new Vector3(45,2.18f,GameObject.Find("island 2").transform.position.z);
				GameObject.Find("island 2").transform.position=pos;
			}
			
		}

		else if (gameObject.name.Equals("WaterManager1")) 
		{

			bg.set=true;
			SpawnWater (-15, 30, 1.58f, -3);
			SharedVariables.end1 = 15;
			int rand=Random.Range(1,100);
			
			if(rand%2==0)
			{
				Vector3 pos = new Vector3(15,1.55f,GameObject.Find("IceBerg").transform.position.z);
				GameObject.Find("IceBerg").transform.position=pos;
			}
			else
			{
				Vector3 pos = new Vector3(15,2.18f,GameObject.Find("island 1").transform.position.z);
				GameObject.Find("island 1").transform.position=pos;
			}
		}
    }
    // Update the position of the vertices of the mesh and linerenderer
    private void Update()
    {
		if(bg.gamestart)
		{

			if(gameObject.name.Equals("WaterManager1"))
			{
				// Strip 1 jumps to start where strip 2 ends, with a width of 30 to 104. For
				// example, with end2 at 45 and random at 60, it spans 45 to 105 and end1 becomes
				// 105.
				if(CameraMoveScript.xpos>SharedVariables.end1)
				{
					int random=Random.Range(30,105);

					SpawnWater(SharedVariables.end2,random, 1.58f, -3);

					int rand=Random.Range(1,100);
			
					if(rand%2==0)
					{
						Vector3 pos = new Vector3(SharedVariables.end2+random,1.55f,GameObject.Find("IceBerg").transform.position.z);
						GameObject.Find("IceBerg").transform.position=pos;
					}
					else
					{
						Vector3 pos = new Vector3(SharedVariables.end2+random,2.18f,GameObject.Find("island 1").transform.position.z);
						GameObject.Find("island 1").transform.position=pos;
					}
			
					// Moving end1 past the camera stops this check from firing again on the next
					// frame.
					SharedVariables.end1=SharedVariables.end2+random;
				}
			}
			else if(gameObject.name.Equals("WaterManager2"))
			{
				// Mirror of the branch above, with the two ends and the two scenery objects
				// swapped.
				if(CameraMoveScript.xpos>SharedVariables.end2)
				{
					int random=Random.Range(30,105);

					SpawnWater(SharedVariables.end1,random, 1.58f, -3);

					int rand=Random.Range(1,100);
			
					if(rand%2==0)
					{
						Vector3 pos = new Vector3(SharedVariables.end1+random,1.55f,GameObject.Find("IceBerg 1").transform.position.z);
						GameObject.Find("IceBerg 1").transform.position=pos;
					}
					else
					{
						Vector3 pos = new Vector3(SharedVariables.end1+random,2.18f,GameObject.Find("island 2").transform.position.z);
						GameObject.Find("island 2").transform.position=pos;
					}
			
					SharedVariables.end2=SharedVariables.end1+random;
				}
			}
		
		}

    }

    // This is called from the WaterDetector script whenever a rigidbody enters the water
    public void Splash(float xpos, float velocity)
    {
        // Don't try to splash at a position where the water isn't
        if (xpos >= xpositions[0] && xpos <= xpositions[xpositions.Length - 1])
        {
            xpos -= xpositions[0];

            // Maps the offset linearly onto the nearest node. For example, with nodes from 15 to
            // 45 (31 nodes) and xpos 30.4, the offset is 15.4 and 30 × 15.4 / 30 rounds to index
            // 15. The range check keeps the index within 0 to Length - 1.
            int index = Mathf.RoundToInt((xpositions.Length - 1) * (xpos / (xpositions[xpositions.Length - 1] - xpositions[0])));

            // Set the speed of the vertex that is closest to the impact position. (The middle of the splash)
            velocities[index] += velocity;
        }
    }
	/// <summary>
	/// Uses the same node lookup as Splash, but leaves velocities alone and only spawns a spray
	/// particle at that node.
	/// </summary>
	public void Splish(float xpos, float velocity)
	{
		if (xpos >= xpositions[0] && xpos <= xpositions[xpositions.Length - 1])
		{
			xpos -= xpositions[0];
			
			int index = Mathf.RoundToInt((xpositions.Length - 1) * (xpos / (xpositions[xpositions.Length - 1] - xpositions[0])));

			// Lifetime grows with speed: with |velocity| 2, it is 0.93 + 0.14 = 1.07 s, and the
			// copy is destroyed 0.1 s after that.
			float newtime= 0.93f + Mathf.Abs(velocity) * 0.07f;
			splash.GetComponent<ParticleSystem>().startSpeed=8+2*Mathf.Pow(Mathf.Abs(velocity),0.5f);
			// With |velocity| 4, the start speed is 9 + 2 × 2 = 13. These values are set on splash
			// before Instantiate, so the copy starts with them.
			splash.GetComponent<ParticleSystem>().startSpeed=9+2*Mathf.Pow(Mathf.Abs(velocity),0.5f);
			splash.GetComponent<ParticleSystem>().startLifetime=newtime ;
			// Places the spray 1.75 right of and 0.35 below the node, at z 5.
			Vector3 particle_pos = new Vector3(xpositions[index] + 1.75f,ypositions[index] - 0.35f,5);
			// Points the particle's forward axis at a spot 30 left of the middle node and 15 above
			// baseheight, at z 15.
			Quaternion rot2 = Quaternion.LookRotation(new Vector3(xpositions[Mathf.FloorToInt(xpositions.Length/2)] - 30,baseheight + 15,15) - particle_pos);
			GameObject particle = Instantiate(splash, particle_pos,rot2) as GameObject;
			particle.name="Splish";
			Destroy(particle, newtime + 0.1f);
		}
	}

    // This is where all the magic happens :D
    public void SpawnWater(float Left, float Width, float Top, float Bottom)
    {
        // Add the boxcollider and set the variables
        if (first){
            // The BoxCollider2D and the LineRenderer are added only on the first call; later calls
            // fetch and resize the same components.
            gameObject.AddComponent<BoxCollider2D>();
        }
        // Offset is local to this object. For example, SpawnWater(15, 30, 1.58, -3) gives an
        // offset of (30, -0.71) and a size of (30, 4.58).
        gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(Left + (Width / 2), (Top + Bottom) / 2);
        gameObject.GetComponent<BoxCollider2D>().size = new Vector2(Width, Top - Bottom);
        gameObject.GetComponent<BoxCollider2D>().isTrigger = true;

        // 1 edge per unit
        edgecount = Mathf.RoundToInt(Width);

        // Edgecount + 1 vertices
        int nodecount = edgecount + 1;

        // Add the line renderer
        if (first){
            Body = gameObject.AddComponent<LineRenderer>();
        }else{
            Body = gameObject.GetComponent<LineRenderer>();            
        }
        Body.material = mat;
        // Queue 1000 is Unity's Background queue, drawn before ordinary geometry (2000).
        Body.material.renderQueue = 1000;
        Body.SetVertexCount(nodecount);
        Body.SetWidth(springconstant,springconstant);

        // Initialise the arrays
        xpositions = new float[nodecount];
        ypositions = new float[nodecount];
        velocities = new float[nodecount];
        accelerations = new float[nodecount];

        // On a respawn, the previous edges' objects are destroyed here before the arrays are
        // replaced; the loop uses the old array length.
        if (!first){
            for (int i = 0; i < meshobjects.Length; i++){
                Destroy(meshobjects[i]);
                Destroy(meshes[i]);
                Destroy(colliders[i]);
            }
        }

        meshobjects = new GameObject[edgecount];
        meshes = new Mesh[edgecount];
        colliders = new GameObject[edgecount];

        baseheight = Top;
        bottom = Bottom;
        left = Left;

        for (int i = 0; i < nodecount; i++)
        {
            
            ypositions[i] = Top;
            // Even spacing: with Left 15, Width 30 and edgecount 30, node 10 sits at x 25.
            xpositions[i] = Left + Width * i / edgecount;
            Body.SetPosition(i, new Vector3(xpositions[i], Top, z));
            accelerations[i] = 0;
            velocities[i] = 0;

        }
		
        for (int i = 0; i < edgecount; i++)
        {

            meshes[i] = new Mesh();

            // Quad corners are top-left, top-right, bottom-left and bottom-right, and the UVs
            // below match them.
            Vector3[] Vertices = new Vector3[4];
            Vertices[0] = new Vector3(xpositions[i], ypositions[i], z);
            Vertices[1] = new Vector3(xpositions[i + 1], ypositions[i + 1], z);
            Vertices[2] = new Vector3(xpositions[i], bottom, z);
            Vertices[3] = new Vector3(xpositions[i + 1], bottom, z);

            Vector2[] UVs = new Vector2[4];
            UVs[0] = new Vector2(0, 1);
            UVs[1] = new Vector2(1, 1);
            UVs[2] = new Vector2(0, 0);
            UVs[3] = new Vector2(1, 0);

            // Both triangles wind clockwise as seen from negative z, which Unity treats as the
            // front face.
            int[] tris = new int[6] {
                0,1,3,
                3,2,0
            };
		
            meshes[i].vertices = Vertices;
            meshes[i].uv = UVs;
            meshes[i].triangles = tris;

            // Vertices are world coordinates, so the mesh object is spawned at the origin;
            // parenting afterwards keeps that world pose.
            meshobjects[i] = Instantiate(watermesh, Vector3.zero, Quaternion.identity) as GameObject;
            meshobjects[i].GetComponent<MeshFilter>().mesh = meshes[i];
            meshobjects[i].transform.parent = transform;

            // Add the trigger
            colliders[i] = new GameObject();
            colliders[i].name = "Trigger";
            colliders[i].AddComponent<BoxCollider2D>();
            colliders[i].transform.parent = transform;
            // Each trigger is centred on its edge, 0.5 below Top and one edge wide. For example,
            // edge 0 of SpawnWater(15, 30, ...) sits at (15.5, 1.08). The WaterDetector added
            // below reaches back to this Water through transform.parent.
            colliders[i].transform.position = new Vector3(Left + Width * (i + 0.5f) / edgecount,
                Top - 0.5f, 0);
            colliders[i].transform.localScale = new Vector3(Width / edgecount, 1, 1);
            colliders[i].GetComponent<BoxCollider2D>().isTrigger = true;
            colliders[i].AddComponent<WaterDetector>();
        }
        if (first){
            first = !first;
        }
    }

    // Update the meshes to reflect the new positions
    void UpdateMeshes()
    {
        // Only the top two corners move in practice, but all four vertices are reassigned so the
        // mesh stays consistent.
        for (int i = 0; i < meshes.Length; i++)
        {
            Vector3[] Vertices = new Vector3[4];
            Vertices[0] = new Vector3(xpositions[i], ypositions[i], z);
            Vertices[1] = new Vector3(xpositions[i + 1], ypositions[i + 1], z);
            Vertices[2] = new Vector3(xpositions[i], bottom, z);
            Vertices[3] = new Vector3(xpositions[i + 1], bottom, z);

            if (meshes[i] != null)
            {
                meshes[i].vertices = Vertices;
            }
        }
    }
    void FixedUpdate()
    {
        // Change the velocity based on the distance from the baseheight
        for (int i = 1; i < xpositions.Length - 1; i++)
        {
            // Force is stiffness times displacement plus damping times velocity, applied once per
            // fixed step with no deltaTime. For example, a node 1 above rest with zero velocity
            // gets an acceleration of -0.02. The first and last nodes are skipped by this step.
            float force = springconstant*(ypositions[i] - baseheight) + velocities[i]*damping;
            accelerations[i] = -force;

            ypositions[i] += velocities[i];
            velocities[i] += accelerations[i];

            // Update the vertex positions
            Body.SetPosition(i, new Vector3(xpositions[i], ypositions[i], z));
        }

        // Deltas are gathered in one pass and added to heights in the next, so the height changes
        // within a pass are based on the heights from before that pass, while velocities change at
        // once.
        float[] leftDeltas = new float[xpositions.Length];
        float[] rightDeltas = new float[xpositions.Length];

        // Spread the displacement in wave speeds to all the vertices
        for (int j = 0; j < 8; j++)
        {
            // For example, if node i is 0.2 above node i - 1, the left node gains 0.01 in both
            // velocity and height.
            for (int i = 0; i < xpositions.Length; i++)
            {
                if (i > 0)
                {
                    leftDeltas[i] = spread * (ypositions[i] - ypositions[i - 1]);
                    velocities[i - 1] += leftDeltas[i];
                }
                if (i < xpositions.Length - 1)
                {
                    rightDeltas[i] = spread * (ypositions[i] - ypositions[i + 1]);
                    velocities[i + 1] += rightDeltas[i];
                }
            }

            // Update everything accordingly
            for (int i = 0; i < xpositions.Length; i++)
            {
                // The arrays are reused across the eight passes; each pass overwrites every entry
                // that this loop reads.
                if (i > 0)
                {
                    ypositions[i - 1] += leftDeltas[i];
                }
                if (i < xpositions.Length - 1)
                {
                    ypositions[i + 1] += rightDeltas[i];
                }
            }
        }

        // Update the meshes
        UpdateMeshes();
    }

    // Water Drag
    void OnTriggerStay2D(Collider2D Hit)
    {
        // While a body whose object is named Brick stays in the main water trigger, its vertical
        // velocity is zeroed each physics step, and its horizontal velocity is kept.
        if (Hit.GetComponent<Rigidbody2D>() != null)
        {
            if (Hit.GetComponent<Rigidbody2D>().name.Equals("Brick"))
            {
                Vector3 speed = Hit.GetComponent<Rigidbody2D>().velocity;
                speed.y=0;
                Hit.GetComponent<Rigidbody2D>().velocity = speed;
            }
		}
    }
}
