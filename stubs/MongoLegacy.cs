// Stand-in for the legacy MongoDB C# driver API (MongoServer, MongoDatabase, MongoCollection<T>,
// MongoCursor<T>, IMongoQuery, Builders.Query): only the members the program calls, each handed on
// to the current MongoDB.Driver.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Driver.Builders;

namespace MongoDB.Driver
{
    public static class MongoClientLegacyExtensions
    {
        public static MongoServer GetServer(this MongoClient client)
        {
            return new MongoServer(client);
        }
    }

    public class MongoServer
    {
        private readonly MongoClient client;

        internal MongoServer(MongoClient client)
        {
            this.client = client;
        }

        public MongoDatabase GetDatabase(string name)
        {
            return new MongoDatabase(client.GetDatabase(name));
        }
    }

    public class MongoDatabase
    {
        private readonly IMongoDatabase database;

        internal MongoDatabase(IMongoDatabase database)
        {
            this.database = database;
        }

        public MongoCollection<T> GetCollection<T>(string name)
        {
            return new MongoCollection<T>(database.GetCollection<T>(name));
        }
    }

    /// <summary>A query document built by <see cref="Query"/>.</summary>
    public interface IMongoQuery : IConvertibleToBsonDocument
    {
    }

    public class MongoCollection<T>
    {
        private readonly IMongoCollection<T> collection;

        internal MongoCollection(IMongoCollection<T> collection)
        {
            this.collection = collection;
        }

        public MongoCursor<T> FindAll()
        {
            return new MongoCursor<T>(collection, new BsonDocument());
        }

        public MongoCursor<T> Find(IMongoQuery query)
        {
            return new MongoCursor<T>(collection, query.ToBsonDocument());
        }

        public T FindOneById(BsonValue id)
        {
            return Find(Query.EQ("_id", id)).FirstOrDefault();
        }

        /// <summary>Inserts the document, or replaces the stored one with the same _id.</summary>
        public void Save(T document)
        {
            var filter = new BsonDocument("_id", document.ToBsonDocument()["_id"]);
            collection.ReplaceOne(filter, document, new ReplaceOptions { IsUpsert = true });
        }
    }

    /// <summary>Runs its query again each time it is enumerated.</summary>
    public class MongoCursor<T> : IEnumerable<T>
    {
        private readonly IMongoCollection<T> collection;
        private readonly BsonDocument filter;

        internal MongoCursor(IMongoCollection<T> collection, BsonDocument filter)
        {
            this.collection = collection;
            this.filter = filter;
        }

        /// <summary>
        /// Each enumeration loads the whole result into a list before yielding anything, whereas
        /// the legacy cursor fetches results in batches as it goes.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return collection.Find(filter).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace MongoDB.Driver.Builders
{
    public static class Query
    {
        private class QueryDocument : IMongoQuery
        {
            private readonly BsonDocument document;

            public QueryDocument(string name, BsonValue value)
            {
                document = new BsonDocument(name, value);
            }

            public BsonDocument ToBsonDocument()
            {
                return document;
            }
        }

        public static IMongoQuery EQ(string name, BsonValue value)
        {
            return new QueryDocument(name, value);
        }

        public static IMongoQuery NE(string name, BsonValue value)
        {
            return new QueryDocument(name, new BsonDocument("$ne", value));
        }

        public static IMongoQuery GTE(string name, BsonValue value)
        {
            return new QueryDocument(name, new BsonDocument("$gte", value));
        }

        public static IMongoQuery LT(string name, BsonValue value)
        {
            return new QueryDocument(name, new BsonDocument("$lt", value));
        }

        public static IMongoQuery And(params IMongoQuery[] queries)
        {
            // Every call wraps the clauses in $and, whereas the legacy builder usually merges them
            // into one document. The documents matched are the same.
            return new QueryDocument("$and", new BsonArray(queries.Select(q => q.ToBsonDocument())));
        }
    }
}
