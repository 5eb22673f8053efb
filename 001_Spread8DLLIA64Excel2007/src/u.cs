namespace FarPoint.Excel
{
    class ObjectLoadWorker : cm
    {
        private bi loader;

        public ObjectLoadWorker(bi loader)
        {
            this.loader = loader;
        }

        public override void a(dz task)
        {
            ObjectLoadTask loadTask = task as ObjectLoadTask;
            loadTask.SetResult(loader.a(loadTask.GetName(), loadTask.GetObjectType(), true));
        }
    }
}
