/*
 * Builds DataNode trees that describe DTS packages and renders them to GIF files. Create follows
 * Execute Package tasks to form a call tree, loading each referenced package through
 * PackageDocumentor and recursing into it. CreateOverview lists a package's connections and its
 * tasks, nesting tasks along step precedence constraints. LoadNode styles every node and picks its
 * line colour from a level number. The static TotalRecords counter is reset by both builders and
 * bumped by LoadNode, so every tree built in the process shares it. SaveTree lays out a finished
 * tree, paints it onto a white bitmap and writes the image to a file.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;

using DTS;
using DTSDocumentor.Drawing; 
using DtsDocumentor.Security;
using DtsDocumentor.DTSProcess;

namespace DTSDocumentor.Tree
{
	public class DtsPackageTree 	
	{
		/// <summary>
		/// Counts the nodes styled by LoadNode since the last Create or CreateOverview call.
		/// </summary>
		private static int TotalRecords=0;

		/// <summary>
		/// Returns a fixed root labelled DTS Call Tree with one child for the package, labelled
		/// with its name and serverName. The package node is level 1, so its Execute Package
		/// children come out at level 2.
		/// </summary>
		public static DataNode Create(Package2Class package,string serverName) 
		{				
			DataNode parentNode=null;
			DataNode serverNode=null;
			try 
			{
				TotalRecords=0;
				
				serverNode=new DataNode();
				LoadNode(serverNode," DTS Call Tree",0,"dts_package.bmp"); 		
				
				parentNode=new DataNode();
				LoadNode(parentNode,package.Name+" ("+serverName+")",1,"task_execute_package.bmp");

				serverNode.Nodes.Add(parentNode);
				CreateSiblings(parentNode,package,1);
			}
			catch(Exception) 
			{
				throw;
			}

			return serverNode;
		}

		/// <summary>
		/// Adds a node for each Execute Package task in package, loads the package that task names
		/// and recurses into it. level is the caller's level plus one, so the first call from
		/// Create works at 2. Recursion stops past 10. When SecurityChecker.IsLicensed returns
		/// false, any level above 2 gets a single note node instead of children.
		/// </summary>
		private static void CreateSiblings(DataNode parentNode,Package2Class package,int level) 
		{						
			level++;			
			if(level>10) return;
			DataNode node=null;
			if(level>2 && ! SecurityChecker.IsLicensed())
			{
				node=new DataNode();						
				node.TextColor=Color.Red;
				LoadNode(node,"Only two levels are available in the Evaluation version. Please Register.",level,"task_execute_package.bmp");						
				parentNode.Nodes.Add(node);
				return;
			}

			try
			{
				foreach(Task t in package.Tasks)
				{
					if(t.CustomTaskID=="DTSExecutePackageTask")
					{
						try
						{
							ExecutePackageTask task=(ExecutePackageTask)t.CustomTask;
						
							node=new DataNode();						
							LoadNode(node,task.PackageName+" ("+task.ServerName+")",level,"task_execute_package.bmp");						
							parentNode.Nodes.Add(node);
						
							// Loads the referenced package using the task's own server, version
							// and credential settings. A failure here or deeper in the recursion
							// is caught below and its message is appended to this child's label,
							// so the sibling tasks are still listed.
							Package2Class package2=PackageDocumentor.GetPackage(task.PackageName,task.VersionID,task.ServerName,task.ServerUserName,task.ServerPassword,task.UseTrustedConnection);
							CreateSiblings(node,package2,level);
						}
						catch(Exception ex)
						{
							node.Text+=ex.Message;
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
			
		/// <summary>
		/// Applies the shared look to a node and counts it in TotalRecords. Text, colours, font and
		/// icon are overwritten on every call.
		/// </summary>
		public static void LoadNode(DataNode node,string text,int level,string iconFile) 
		{				
			try 
			{
				TotalRecords++;
				node.BackColor=Color.White;
				node.TextColor=Color.DarkBlue;
				node.MarkerColor=Color.DarkGreen;
				node.TextFont=new Font("Courier",9,FontStyle.Regular,GraphicsUnit.Point);
				// A fresh GUID per call gives each node a distinct UniqueID, even when the same
				// package or task appears twice in a tree.
				node.UniqueID=Guid.NewGuid().ToString();
				node.LineThickness=3;
				node.DrawText=true;
				node.Text=text;
				node.IconFile=iconFile;
				// A line colour is only chosen when the caller has not set one, so the precedence
				// colours from PopulateTasks and the DarkBlue preset on connection nodes survive.
				// Levels 1 to 10 map to their own colours; anything else, such as the level-0
				// root, falls to SlateGray. For example, a level-10 node draws SlateBlue.
				if(node.LineColor.IsEmpty)
				{
					switch(level) 
					{
						case 1:
							node.LineColor=Color.DarkBlue;
							break;
						case 2:
							node.LineColor=Color.Maroon;
							break;
						case 3:
							node.LineColor=Color.DarkSlateGray;
							break;
						case 4:
							node.LineColor=Color.Indigo;
							break;
						case 5:
							node.LineColor=Color.DarkOliveGreen;
							break;
						case 6:
							node.LineColor=Color.MediumVioletRed;
							break;
						case 7:
							node.LineColor=Color.LightSeaGreen;
							break;
						case 8:
							node.LineColor=Color.DarkOrchid;
							break;
						case 9:
							node.LineColor=Color.Sienna;
							break;
						case 10:
							node.LineColor=Color.SlateBlue;
							break;
						default:
							node.LineColor=Color.SlateGray;
							break;
					}				
				}				
			} 
			catch(Exception ex) 
			{
				throw ex;
			}
		}
		#region Overview

		/// <summary>
		/// Builds a package root with a Connections branch and a Tasks branch. The levels passed to
		/// LoadNode here only select line colours: 10 gives the Connections header SlateBlue, 3
		/// gives the Tasks header DarkSlateGray, and the root at 0 takes SlateGray.
		/// </summary>
		public static DataNode CreateOverview(Package2Class package) 
		{				
			DataNode packageNode=null;
			DataNode subnode=null;
			DataNode childNode=null;
			try 
			{
				TotalRecords=0;
				
				packageNode=new DataNode();
				LoadNode(packageNode,package.Name,0,"dts_package.bmp");
				subnode=new DataNode();
				LoadNode(subnode,"Connections",10,"connection_sqlserver.bmp");
				packageNode.Nodes.Add(subnode);
			
				foreach(DTS.Connection conn in package.Connections) 
				{		
					childNode=new DataNode();
					string imgName=ImageForConnection(conn.ProviderID,conn.DataSource);					
					// A connection with no description is labelled by its name.
					string descr=conn.Description==null ? conn.Name : conn.Description;				
					// Set before LoadNode so that the level-10 colour is not applied to connection
					// lines.
					childNode.LineColor=Color.DarkBlue;
					LoadNode(childNode,descr,10,imgName);
					subnode.Nodes.Add(childNode);
				}
				subnode=new DataNode();
				LoadNode(subnode,"Tasks",3,"task_transfer_database.bmp");
				packageNode.Nodes.Add(subnode);
						
				// A null task asks PopulateTasks for the package's top-level tasks.
				PopulateTasks(subnode,null,package,0);

				// When unlicensed, the overview gets an extra note node directly under the package
				// root.
				if(!SecurityChecker.IsLicensed())
				{
					subnode=new DataNode();						
					subnode.TextColor=Color.Red;
					LoadNode(subnode,"Created With Evaluation Version of DTS Documenter. Please Register",1,"task_execute_package.bmp");						
					packageNode.Nodes.Add(subnode);
				}
			}
			catch(Exception) 
			{
				throw;
			}

			return packageNode;
		}

		/// <summary>
		/// Picks an icon from the OLE DB provider id, defaulting to the SQL Server icon. For the
		/// Jet provider the data source is searched for .mdb and then .xls. A path containing both
		/// therefore ends with the Excel icon, and a match at index 0 is not counted.
		/// </summary>
		private static string ImageForConnection(string providerID,string dataSource) 
		{
			string imgName="connection_sqlserver.bmp";
			switch(providerID)
			{
				case "SQLOLEDB":
					imgName="connection_sqlserver.bmp";
					break;
				case "Microsoft.Jet.OLEDB.4.0":
					if(dataSource.IndexOf(".mdb")>0) imgName="connection_access.bmp";
					if(dataSource.IndexOf(".xls")>0) imgName="connection_excel.bmp";
					break;
				case "DTSFlatFile":
					imgName="connection_text.bmp";
					break;
				default:
					imgName="connection_sqlserver.bmp";
					break;
			}
			return imgName;
		}

		/// <summary>
		/// Maps a custom task id to its icon; any id not listed gets the transform icon.
		/// </summary>
		private static string ImageForTask(string taskID) 
		{
			string imgName="task_transform.bmp";
			
			switch(taskID)
			{
				case "DTSDataPumpTask": 
					imgName="task_transform.bmp";
					break;
				case "DTSExecuteSQLTask":
					imgName="task_execute_sql.bmp";
					break;
				case "DTSActiveScriptTask":
					imgName="task_execute_activex.bmp";
					break;
				case "DTSCreateProcessTask":
					imgName="task_start_process.bmp";
					break;
				case "DTSDataDrivenQueryTask":
					imgName="task_data_driven_query.bmp";
					break;
				case "DTSTransferObjectsTask":
					imgName="task_copy_sql_server_object.bmp";
					break;
				case "DTSSendMailTask":
					imgName="task_email.bmp";
					break;
				case "DTSBulkInsertTask":
					imgName="task_bulk_insert.bmp";
					break;
				case "DTSExecutePackageTask":
					imgName="task_execute_package.bmp";
					break;
				case "DTSMessageQueueTask":
					imgName="task_msmq.bmp";
					break;
				case "OMWCustomTasks.OMWTransferErrors":
					imgName="task_transfer_errors.bmp";
					break;
				case "OMWCustomTasks.OMWTransferDatabases":
					imgName="task_transfer_database.bmp";
					break;
				case "OMWCustomTasks.OMWTransferMaster":
					imgName="task_transfer_master_sp.bmp";
					break;
				case "OMWCustomTasks.OMWTransferMSDB":
					imgName="task_transfer_jobs.bmp";
					break;
				case "OMWCustomTasks.OMWTransferLogins":
					imgName="task_transfer_logins.bmp";
					break;
				case "DTSDynamicPropertiesTask":
					imgName="dynamic_properties.bmp";
					break;
				case "DTSOlapProcess.Task":
					imgName="task_olap_process.bmp";
					break;
				case "DTSPrediction.Task":
					imgName="task_prediction.bmp";					
					break;
				default:
					imgName="task_transform.bmp";
					break;
			}

			return imgName;
		}

		/// <summary>
		/// Returns the tasks whose steps wait on the given task's step, found by scanning every
		/// step's precedence constraints for one naming that step. Each matched child has a # and a
		/// code appended in place to its Description for a success, failure or completion
		/// constraint; PopulateTasks reads this suffix back and strips it. Other constraint values
		/// add no suffix. A child with several constraints on the same step is added once per
		/// constraint.
		/// </summary>
		private static ArrayList GetChildren(Task task,Package2Class package)
		{
			ArrayList children=new ArrayList();
			
			Step step=FindStepByTask(task.Name,package);
			if(step==null) return children;
			String stepName=step.Name;

			foreach(Step step2 in package.Steps)
			{				
				foreach(PrecedenceConstraint pc in step2.PrecedenceConstraints)
				{
					if(pc.StepName.Equals(stepName))
					{
						// pc.Value is parsed as an integer, so a value whose text is not a number
						// throws out of the overview.
						int type=int.Parse(pc.Value.ToString());
						Task childTask=FindTask(step2.TaskName,package);
						if(childTask!=null)
						{						
							switch(type)
							{
								case (int)DTSStepExecResult.DTSStepExecResult_Success: 
									childTask.Description+="#0";
									break;
								case (int)DTSStepExecResult.DTSStepExecResult_Failure:
									childTask.Description+="#1";
									break;
								case (int)DTSStepExecStatus.DTSStepExecStat_Completed:
									childTask.Description+="#4";
									break;
							}
							children.Add(childTask);
						}
					}
				}
			}
			
			return children;
		}

			
		/// <summary>
		/// Case-sensitive linear search: the first step running the task wins, and null means the
		/// task has no step.
		/// </summary>
		private static Step FindStepByTask(string taskName,Package2Class package) 
		{
			foreach(Step s in package.Steps) 
			{
				if(s.TaskName.Equals(taskName)) return s;
			}
			return null;
		}

		/// <summary>
		/// A task counts as having a parent when its step has any precedence constraint. Tasks
		/// without a step are treated as top-level.
		/// </summary>
		private static bool HasParent(string taskName,Package2Class package) 
		{
			Step step=FindStepByTask(taskName,package);
			if(step==null) return false;
			return step.PrecedenceConstraints.Count>0;
		}

		private static Task FindTask(string taskName,Package2Class package) 
		{
			foreach(Task t in package.Tasks) 
			{
				if(t.Name.Equals(taskName)) return t;
			}
			return null;
		}

		/// <summary>
		/// Adds a node per task under node and recurses into each task's precedence children. With
		/// task null it takes every task in the package but keeps only those without a parent;
		/// below that it takes all children from GetChildren. level rises by one per call, and
		/// nodes are only added while it is under 15. Nested chains therefore stop after 14 levels,
		/// and a circular chain of constraints cannot recurse forever.
		/// </summary>
		private static void PopulateTasks(DataNode node,Task task,Package2Class package,int level)
		{
			ArrayList children=null;			

			level++;
			
			if(task==null)
			{
				children=new ArrayList();
				LoadTasks(children,package.Tasks);
			}
			else
			{
				children=GetChildren(task,package);
			}

			foreach (Task t in children)
			{	
				if(!HasParent(t.Name,package) || task!=null)							
				{
					if(level<15)
					{		
						DataNode subnode=new DataNode();
						string imgName=ImageForTask(t.CustomTaskID);
						string descr=t.Description==null ? t.Name : t.Description;
						// GetChildren appends the precedence to a child's description: take it off again
						int marker=task==null || t.Description==null ? -1 : t.Description.LastIndexOf("#");
						if(marker>=0)
						{
							// For example, Description "Load orders#1" gives marker 11, code text
							// "1" and the restored description "Load orders", and the node line
							// turns red. A description that was null before the suffix reads "#1",
							// so marker 0 restores null and the label falls back to the task name.
							string precedenceText=t.Description.Substring(marker+1);
							t.Description=marker>0 ? t.Description.Substring(0,marker) : null;
							descr=t.Description==null ? t.Name : t.Description;
							int prCode=-1;
							// If the text after the last # is not a number, prCode stays at -1 and
							// no precedence colour is set, but the text from that # on is still
							// dropped.
							try
							{
								prCode=int.Parse(precedenceText);
							}
							catch(Exception) 
							{
							}
							if(prCode>=0)
							{
								switch(prCode)
								{
									case (int)DTSStepExecResult.DTSStepExecResult_Success:
										subnode.LineColor=Color.Green;
										break;
									case (int)DTSStepExecResult.DTSStepExecResult_Failure:
										subnode.LineColor=Color.Red;
										break;
									case (int)DTSStepExecStatus.DTSStepExecStat_Completed:
										subnode.LineColor=Color.Blue;
										break;
								}
							}
						}						
						// All task nodes use level 3, so a task node without a precedence colour
						// draws DarkSlateGray.
						LoadNode(subnode,descr,3,imgName);
						node.Nodes.Add(subnode);
						PopulateTasks(subnode,t,package,level);
					}
				}
			}
			
		}

		/// <summary>
		/// Copies the Tasks collection into an ArrayList so that both branches of PopulateTasks
		/// iterate the same type.
		/// </summary>
		private static void LoadTasks(ArrayList tasks, Tasks dtsTasks)
		{
			foreach (Task task in dtsTasks)
			{		
				tasks.Add(task);
			}		
		}

		#endregion
		
		#region Export & Save

		/// <summary>
		/// Renders a laid-out tree to a GIF file, replacing any existing file.
		/// InitializeXYCoordinates must run first, because it positions the nodes from which the
		/// image height and width are read. The bitmap is filled white before DrawNodes so the
		/// background is white rather than transparent, and the Graphics is disposed before the
		/// bitmap is saved.
		/// </summary>
		public static void SaveTree(string fileName,DataNode treeRoot) 
		{
			Bitmap bitmap=null;						
			int width=0;
			int height=0;
			using (TreeGenerator tree=new TreeGenerator(8,8,24,24))
			{
				tree.InitializeXYCoordinates(treeRoot);
				height=tree.GetImageHeight();
				width=tree.GetImageWidth();
				using(bitmap=new Bitmap(width,height,System.Drawing.Imaging.PixelFormat.Format32bppArgb))
				{
					using(Graphics graphics=Graphics.FromImage(bitmap))
					{
						graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
						Rectangle rect=new Rectangle(0,0,width,height);
						SolidBrush brush=new SolidBrush(Color.White);
						graphics.FillRectangle(brush,rect);
						brush.Dispose();
						tree.DrawNodes(graphics,treeRoot);       				
					}
					using(FileStream file=new FileStream(fileName,FileMode.Create))
						bitmap.Save(file,System.Drawing.Imaging.ImageFormat.Gif);
				}
			}			
		}

		/// <summary>
		/// Builds the call tree, places its root at 10,10 and saves it; exceptions are rethrown to
		/// the caller.
		/// </summary>
		public static void SaveTree(string fileName,Package2Class package,string serverName) 
		{
			DataNode root=null;
			try
			{
				root=DtsPackageTree.Create(package,serverName);
				root.X=10;
				root.Y=10;
				SaveTree(fileName,root);		
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally 
			{		
				root=null;
			}
		}

		/// <summary>
		/// Works like the call-tree save but for the overview. Any failure is wrapped in a new
		/// exception that carries the original as its inner exception.
		/// </summary>
		public static void SaveOverview(string fileName,Package2Class package) 
		{
			DataNode root=null;
			try
			{
				root=DtsPackageTree.CreateOverview(package);
				root.X=10;
				root.Y=10;
				SaveTree(fileName,root);		
			}
			catch(Exception ex)
			{
				throw new Exception("Unable to save package Overview ",ex);
			}
			finally 
			{		
				root=null;
			}
		}


		#endregion
		
	}
}
