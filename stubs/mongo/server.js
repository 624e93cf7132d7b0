// Stand-in for the MongoDB server: an in-memory wire-protocol server (CongoServer of
// @push.rocks/smartmongo) on 127.0.0.1:27017. Data lives only while it runs.
import { CongoServer } from '@push.rocks/smartmongo/dist_ts/congodb/index.js';

const server = new CongoServer({ host: '127.0.0.1', port: 27017 });
await server.start();
console.log('mongo stand-in listening on 127.0.0.1:27017');
