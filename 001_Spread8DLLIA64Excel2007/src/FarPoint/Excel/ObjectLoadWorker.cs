/*
 * Runs an ObjectLoadTask: it reads the named part as the task's object type through the shared
 * PackagePartReader and stores the result on the task.
 */
namespace FarPoint.Excel
{
    class ObjectLoadWorker : cm
    {
        private PackagePartReader loader;

        public ObjectLoadWorker(PackagePartReader loader)
        {
            this.loader = loader;
        }

        public override void a(dz task)
        {
            ObjectLoadTask loadTask = task as ObjectLoadTask;
            loadTask.SetResult(loader.Read(loadTask.GetName(), loadTask.GetObjectType(), true));
        }
    }
}
