/*
 * Benchmarks each configured algorithm on the first 50 levels when not running on Android, solving
 * one level per frame and logging time and iterations. After the last level, it logs each
 * algorithm's accumulated iteration total once.
 */
using System.Collections;
using System.Collections.Generic;

using pt.quartz.pieces.levels;
using pt.quartz.pieces.motor;
using UnityEngine;

namespace pt.quartz.pieces.solutionsearch{
	public class SearchPerfomenceTests : MonoBehaviour {
		private int index;

		private IList<Level> levels;

		private IList<Alghortim> alghortims;

		// Use this for initialization
		void Start () {

			if(Application.platform != RuntimePlatform.Android){
				Init();
			}

		}
		
		// Update is called once per frame
		void Update () {
			// Nothing runs until Init has filled the level list.
			if(levels == null){
				return;
			}
			if(index < levels.Count){

				ExecuteLevel(levels[index]);
				index++;
			}

			// Pushing index past Count makes the totals report fire only once.
			if( index == levels.Count){
				foreach(Alghortim alghortim in alghortims){
					Debug.Log(alghortim.Name + "  Iterations: "+alghortim.totalIterations);
				}
				index++;
			}
		}

		public void Init(){
			levels = LevelsDataAccess.Levels;
			// The cast expects the catalogue to be a List, and GetRange throws if it holds fewer
			// than 50 levels.
			levels = ((List<Level>)levels).GetRange(0,50);

			alghortims = new List<Alghortim>();
			alghortims.Add(new BreadthFirstSearch());
			alghortims.Add(new AStar(new HeuristicSumDistanceOfGreensMovs()));
		}

		public void ExecuteLevel(Level l){
			Solution solution;
			SearchStats searchStats;
			Game game = new Game(l);
			int iterations = 0;
			foreach(Alghortim alghortim in alghortims){
				// The solver's return value is ignored; only its stats are logged and added to the
				// running total.
				alghortim.SolveProblem(game,100,out solution,out searchStats);
				Debug.Log("Level " + l.LevelNumber+" "+alghortim.Name+ "  Time:"+searchStats.totalTime+"  Iterations:"+searchStats.iterations);

				iterations = searchStats.iterations;
				alghortim.totalIterations+=iterations;
			}
		}
	}
}
